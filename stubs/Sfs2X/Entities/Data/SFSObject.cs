// Stand-in for the SmartFox 2X client API's Sfs2X.Entities.Data.ISFSObject/SFSObject (not the real client): a keyed data object.
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        void PutUtfString(string key, string val);
        SFSDataWrapper GetData(string key);
    }

    public class SFSObject : ISFSObject
    {
        private readonly Dictionary<string, SFSDataWrapper> mData = new Dictionary<string, SFSDataWrapper>();

        public SFSObject()
        {
        }

        public void PutUtfString(string key, string val)
        {
            mData[key] = new SFSDataWrapper(val);
        }

        // Returns null for a key that is not there.
        public SFSDataWrapper GetData(string key)
        {
            SFSDataWrapper wrapper;
            return (key != null && mData.TryGetValue(key, out wrapper)) ? wrapper : null;
        }

        internal void Put(string key, object val)
        {
            mData[key] = new SFSDataWrapper(val);
        }

        internal IEnumerable<KeyValuePair<string, SFSDataWrapper>> Entries
        {
            get { return mData; }
        }

        // The object as JSON text (SFSRequest parses a non-ByteArray value through ToString()).
        public override string ToString()
        {
            return SFSJson.Write(this);
        }
    }
}
