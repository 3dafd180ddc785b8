/*
 * Only ODSTR is set explicitly to 0; the rest follow as 1 to 3.
 */
namespace GarsaVik.GamePlay
{
    public enum OnDeckEventType
    {
        ODSTR = 0,
        ODKRP,
        ODPRP,
        OND
    }
}
