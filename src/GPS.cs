/// <summary>
/// Holds a latitude and longitude pair, each kept as a string.
/// </summary>
public class GPS {
    public string latitude;
    public string longitude;
}
