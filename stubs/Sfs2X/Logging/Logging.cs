// Stand-in for the SmartFox 2X client API's Sfs2X.Logging (not the real client): log levels and the log event.
using System.Collections;
using Sfs2X.Core;

namespace Sfs2X.Logging
{
    public enum LogLevel
    {
        DEBUG = 100,
        INFO = 200,
        WARN = 300
    }

    // Raised to the listeners of AddLogListener for its level; Params["message"] holds the text.
    public class LoggerEvent : BaseEvent
    {
        public LoggerEvent(LogLevel level, IDictionary args) : base(level.ToString(), args)
        {
            Level = level;
        }

        public LogLevel Level { get; private set; }
    }
}
