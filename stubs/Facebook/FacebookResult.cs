// Part of the Facebook SDK stand-in (not the SDK): the result handed to the sign-in, app request and graph callbacks.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    internal class FacebookResult : ILoginResult, IAppRequestResult, IGraphResult
    {
        // A result whose Error says that Facebook cannot be reached here; it carries no data.
        internal static FacebookResult Unavailable(string what)
        {
            FacebookResult result = new FacebookResult();
            result.Error = "Facebook is not available: " + what + " cannot be done";
            result.ResultDictionary = new Dictionary<string, object> { { "error", result.Error } };
            return result;
        }

        public string Error { get; private set; }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public string RawResult { get { return null; } }

        public bool Cancelled { get { return false; } }

        public AccessToken AccessToken { get { return null; } }

        public string RequestID { get { return null; } }

        public IEnumerable<string> To { get { return new string[0]; } }

        public IList<object> ResultList { get { return null; } }

        public Texture2D Texture { get { return null; } }
    }
}
