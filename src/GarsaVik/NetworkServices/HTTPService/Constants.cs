/*
 * Enumerations and version strings for HTTP requests. They cover the verb, the lifecycle state,
 * priority, parameter keys, the method category, sequential or parallel execution properties and
 * their flag keys.
 */
using System;

namespace GarsaVik.NetworkServices.HTTPService
{
	public enum RequestType
	{
		GET = 1,
		POST = 2,
	}

	[Serializable]
	public enum HTTPRequestState
	{
		/// <summary>
		/// Lowest possible int, so it sorts below Queued (-1); Pending through Failed then rise
		/// from 50 to 1000 in declaration order.
		/// </summary>
		NONE = int.MinValue,
		Queued = -1,
		Pending = 50,
		RequestSent = 200,
		ResponseRecived = 201,
		ResponseValidated = 202,
		Failed = 1000,
	}

	public enum HttpRequestPriority
	{
		DEFAULT = 50,
		AUTH = 25,
		PENDING = 15,
		VALIDATION = 60
	}

	public enum HTTPParamKey
	{
		GarsaVikTocken,
		AuthTocken,
		NetworkType,
		ClientIdentity,
		Skin,
		/// <summary>
		/// Language follows NONE on the same line, so NONE is 5 and Language is 6.
		/// </summary>
		NONE, Language,
	}

	public enum HTTPMethodType
	{
		AUTH,
		VALIDATION,
		GAME,
		LOGS,
		CLICKTRACKING,
		DATACOLLECTION
	}

	public enum RequestProperty
	{
		SEQ = 0,
		SEQ_CACHE_ENABLED,
		SEQ_OVERRIDE,
		SEQ_OVERRIDE_CACHE_ENABLED,
		SEQ_DUMP_DATA,
		SEQ_CONTENT_DOWNLOAD,
		SEQ_CONTENT_DOWNLOAD_CACHED,
		/// <summary>
		/// Numbering continues from SEQ = 0, so PAR is 7.
		/// </summary>
		PAR,
		PAR_DUMP_DATA,
		PAR_CONTENT_DOWNLOAD,
		PAR_CONTENT_DOWNLOAD_CACHED,
		PAR_CONTENT_DOWNLOAD_IGNORE_ERRORS
	}

	public enum RequestPropertyKey
	{
		SEQUENTIAL,
		PARALLEL,
		OVERRIDE,
		IGNORE_RESPONSE,
		IGNORE_ERRORS,
		CONTENT_DOWNLOAD,
		CONTENT_DOWNLOAD_CACHED,
		DONT_DESTROY,
		IGNORE_SESSION
	}

	public static class VersionConstants
	{
		public const string VERSION_1_0 = "V1.0";
		public const string VERSION_2_0 = "V2.0";
		public const string VERSION_2_1 = "V2.1";
	}
}
