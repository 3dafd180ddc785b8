/// <summary>
/// None comes last, so the zero default is Football, not None.
/// </summary>
public enum SylaTixDemo
{
    Football,
    Soccer,
    NBA,
    None
}
