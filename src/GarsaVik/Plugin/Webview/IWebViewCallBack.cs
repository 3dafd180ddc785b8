/*
 * Load start, finish and failure callbacks, each given the content and an error string.
 */
using UnityEngine;

namespace GarsaVik.Plugin.Webview{
public interface IWebViewCallBack{
		void WebViewStartLoad (WebViewContent result, string error);

				void WebViewFinishLoad (WebViewContent result, string error);

				void WebViewFailLoad (WebViewContent result, string error);
}
}
