using UnityEngine;

namespace GarsaVik.Plugin.Webview{
		/// <summary>
		/// START_LOAD is fixed at 1, so FINISH_LOAD is 2 and FAIL_LOAD 3.
		/// </summary>
		public enum WebViewStatusCode
		{
				NONE =0,
				START_LOAD =1,
				FINISH_LOAD,
				FAIL_LOAD
				
		}

/// <summary>
/// Each callback receives the page content together with error text for that load event.
/// </summary>
public interface IWebViewCallBack{
		void WebViewStartLoad (WebViewContent result, string error);

				void WebViewFinishLoad (WebViewContent result, string error);

				void WebViewFailLoad (WebViewContent result, string error);
}
}
