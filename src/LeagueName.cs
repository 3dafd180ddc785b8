/// <summary>
/// Collects league code strings as compile-time constants in a sealed class.
/// </summary>
public sealed class LeagueName
{
    public const string ITALY = "SERA";
    public const string NATIONAL_FOOTBALL = "NFL";
}
