/*
 * Holds device and service settings and writes them out as a JSON object string.
 */
using SimpleJSON;
public class GarsaVikSystemProperty
{
    private string url;
    private string uuid;
    private string udid;
    private bool debug;

    public string Url
    {
        get { return url; }
        set { this.url = value; }
    }

    public string Uuid
    {
        get { return uuid; }
        set { this.uuid = value; }
    }

    public string Udid
    {
        get { return udid; }
        set { this.udid = value; }
    }

    public bool Debug
    {
        get { return debug; }
        set { this.debug = value; }
    }


    /// <summary>
    /// Null or empty strings are left out, while debug is always written, as the text true or
    /// false. Url "a" with the other strings empty and Debug false gives an object with only url
    /// "a" and debug "false".
    /// </summary>
    public string ToJSON
    {
        get
        {
            var lProperties = JSONNode.Parse("{}");
            if (!string.IsNullOrEmpty(Url))
                lProperties.Add ("url",Url);

            if (!string.IsNullOrEmpty(Uuid))
                lProperties.Add ("uuid", Uuid);

            if (!string.IsNullOrEmpty(Udid))
                lProperties.Add("udid", Udid);

            lProperties.Add("debug", Debug ? @"true" : @"false");
            return lProperties.ToString();
        }
    }
}
