namespace GarsaVik.Casino.Common
{
	public enum SlotGameType
	{
		/// <summary>
		/// Same members as GarsaVik.GamePlay.SlotGameType but a distinct type; converting between
		/// the two needs a cast.
		/// </summary>
		StandAlone,
		Web
	}
}
