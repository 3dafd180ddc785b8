/*
 * A ScriptableObject asset of integer settings for HTTP processing timeouts, the process count and
 * validation intervals.
 */
using UnityEngine;

namespace GarsaVik.NetworkServices.HTTPService
{
	/// <summary>
	/// HTT Config.
	/// </summary>
	public class HTTPConfig: ScriptableObject
	{
		public int SequentialProcessTiemout = 10;
		public int MaxProcessCount = 10;
		public int ParellelProcessTimeout = 60;
		public int ValidateGarsaVikTockenTime = 20;
		public int ValidateGPSTime = 50;

	}
}
