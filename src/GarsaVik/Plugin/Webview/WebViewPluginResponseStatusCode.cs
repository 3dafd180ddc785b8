/*
 * Plugin status codes: SUCCESS 200, INITIALIZED 201, FAILED 800, NONE 0.
 */
using UnityEngine;
using GarsaVik.Plugin.Webview;
using GarsaVik.Notifications;


namespace GarsaVik.Plugin.Webview
{
	public enum  WebViewPluginResponseStatusCode
	{
		NONE=0,
		SUCCESS=200,
		INITIALIZED=201,
		FAILED =800
	}
	
}
