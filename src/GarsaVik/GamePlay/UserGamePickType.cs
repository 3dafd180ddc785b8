namespace GarsaVik.GamePlay
{
	public enum UserGamePickType
	{
        /// <summary>
        /// REG is 0 and the default; the drive kinds follow as 1 to 3.
        /// </summary>
        REG,
        CDP, //Cluster Drive Pick
		NDP, //Normal Drive Pick
		DP	//Drive Pick
	}
}
