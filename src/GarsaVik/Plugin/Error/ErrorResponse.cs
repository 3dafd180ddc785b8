/*
 * Reads the "message" string of a JSON error object into a read-only ErrorResponse. The string
 * overload parses the text and defers to the node overload, and null or empty input to either one
 * yields null.
 */
using UnityEngine;
using SimpleJSON;

namespace GarsaVik.Plugin.Error
{
	public class ErrorResponse
	{
		private string message;

		public ErrorResponse()
		{
		}

		public string Message
		{
			get { return message;}
			private set { message = value;}
		}

		public static ErrorResponse Parse(string jsonStr)
		{
			if (!string.IsNullOrEmpty(jsonStr))
			{
				return ErrorResponse.Parse(SimpleJSON.JSON.Parse(jsonStr));
				
			}
			return null;
		}
	
		public static ErrorResponse Parse(SimpleJSON.JSONNode jsonStr)
		{
			ErrorResponse pAr_Response = null;
			if (jsonStr != null)
			{
				pAr_Response = new ErrorResponse();
				// An empty message leaves Message null, so callers see null both for "" and for an
				// unset value.
				if(!string.IsNullOrEmpty(jsonStr["message"]))
				{
					pAr_Response.Message = jsonStr["message"].Value;
				}
			}
			return pAr_Response;
		}

	}



}
