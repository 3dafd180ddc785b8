/*
 * Three kinds, separate from GameHeaderNotificationType, which also has a fourth, DRIVE.
 */
namespace GarsaVik.GamePlay
{
    public enum HeaderNotificationType
    {
        Notif,
        MakePicks,
        NoPicks
    }
}
