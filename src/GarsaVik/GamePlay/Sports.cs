namespace GarsaVik.GamePlay
{
    public enum Sports
    {
        /// <summary>
        /// Same order as SylaTixDemo but with no None member; FOOTBALL, 0, is the default.
        /// </summary>
        FOOTBALL,
        SOCCER,
        NBA
    }
}
