/*
 * Holds one HTTP exchange as strings: URL, request and response bodies, error text, and when it
 * was queued, sent, received, validated or failed.
 */
using SimpleJSON;
using UnityEngine;
using GarsaVik.DataCollection.Internal;
namespace GarsaVik.DataCollection
{
	public class HTTPDCLog
	{
		public string URL;
		public  string QueuedAt;
		public string RequestData;
		public string RequestSentAfter;
		public string ResponseData;
		public string ResponseRecievedAfter;
		public string RespnseValidatedAfter;
		public string RespnseFailedAfter;
		public string Error;
	}
}
