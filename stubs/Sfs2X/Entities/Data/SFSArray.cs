// Stand-in for the SmartFox 2X client API's Sfs2X.Entities.Data.SFSArray (not the real client): the form a JSON array takes in received data.
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public class SFSArray
    {
        private readonly List<SFSDataWrapper> mItems = new List<SFSDataWrapper>();

        internal void Add(object val)
        {
            mItems.Add(new SFSDataWrapper(val));
        }

        internal IEnumerable<SFSDataWrapper> Items
        {
            get { return mItems; }
        }

        // The array as JSON text.
        public override string ToString()
        {
            return SFSJson.Write(this);
        }
    }
}
