// Stand-in for the SmartFox 2X client API's Sfs2X.Core.BaseEvent (not the real client): an event type and its parameters.
using System.Collections;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        // Params is a Hashtable: a missing key reads as null, and Contains/Keys/indexer work as src uses them.
        public BaseEvent(string type, IDictionary args)
        {
            Type = type;
            Params = args ?? new Hashtable();
        }

        public string Type { get; private set; }

        public IDictionary Params { get; private set; }

        public override string ToString()
        {
            return "[BaseEvent " + Type + "]";
        }
    }
}
