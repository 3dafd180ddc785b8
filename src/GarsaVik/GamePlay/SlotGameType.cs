namespace GarsaVik.GamePlay
{
	public enum SlotGameType
	{
		/// <summary>
		/// Distinct from GarsaVik.Casino.Common.SlotGameType; importing both namespaces makes the
		/// bare name ambiguous.
		/// </summary>
		StandAlone,
		Web
	}
}
