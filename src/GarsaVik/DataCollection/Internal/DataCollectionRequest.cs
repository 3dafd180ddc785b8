/*
 * Describes the HTTP request that uploads collected log data by overriding base settings: log
 * server URL, fixed URI path, zero retries, below-normal WWW thread priority, logging on and data
 * collection off. SendRequest builds a POST carrying the given JSON and sends it.
 */
using GarsaVik.NetworkServices.HTTPService;

namespace GarsaVik.DataCollection.Internal
{
    using UnityEngine;
    using SimpleJSON;

    public class DataCollectionRequest : HTTPRequest
    {
        private const string LogsUri = "quavarenGamesLog";
        private const int RetryCount = 0;
        private string mRequestMethod = string.Empty;

        public DataCollectionRequest()
        {
            
        }

        public override string SERVER_URL
        {
            get { return ApplicationProperty.LogsServerUrl; }
        }

        public override string UriPath
        {
            get { return LogsUri; }
        }

        public override string REQUEST_METHOD
        {
            get { return mRequestMethod; }
        }

        public override RequestProperty REQUEST_PROPERTY
        {
            get { return RequestProperty.PAR_DUMP_DATA; }
        }

        protected override int RetryAttemptsCount
        {
            get { return RetryCount; }
        }

        protected override bool AllowLogging
        {
            get { return true; }
        }

        protected override bool AllowDataCollection
        {
            get { return false; }
        }

        public override ThreadPriority WWWThreadThreadPriority
        {
            get { return ThreadPriority.BelowNormal; }
        }

        /// <summary>
        /// Returns false without creating a request when requestMethod is empty or data is null,
        /// otherwise true once SendReq returns.
        /// </summary>
        public static bool SendRequest(string requestMethod, JSONNode data)
        {
            if (!string.IsNullOrEmpty(requestMethod) && data != null)
            {
                // A ScriptableObject must be created through CreateInstance rather than the
                // constructor.
                DataCollectionRequest request = ScriptableObject.CreateInstance<DataCollectionRequest>();
                request.Initialize(RequestType.POST, HttpRequestPriority.DEFAULT);
                // Backs REQUEST_METHOD; the file handler passes its config's ServerURI here.
                request.mRequestMethod = requestMethod;
                request.AddData(data);
                request.SendReq();
                return true;
            }
            return false;
        }
    }
}
