// Stand-in for the SmartFox 2X client API's Sfs2X.Entities.Data.SFSDataWrapper (not the real client): one value of an SFSObject.
namespace Sfs2X.Entities.Data
{
    public class SFSDataWrapper
    {
        public SFSDataWrapper(object data)
        {
            Data = data;
        }

        // string, bool, int, long, double, SFSObject, SFSArray, ByteArray or null.
        public object Data { get; private set; }

        public override string ToString()
        {
            return Data == null ? "null" : Data.ToString();
        }
    }
}
