using GarsaVik.Notifications;

/// <summary>
/// This class acts as wrapper to the http response object.
/// The class also processes the reponse data before sending to the upper layers.
/// 
/// HTTPResponse class is exposed to the outer world, so this hides the complexities of the http protocol.
/// </summary>

public class HTTPResponse
{
	/// <summary>
	/// Plain data holder filled by the HTTP layer; ValidationService rewrites alertinfo before
	/// showing it.
	/// </summary>
	public int httpStatusCode; 			// http stauts code
	public string httpErrorText;		// http error message 
	public string responseData;  		// http data
	public bool isSuccess; 				// whether server call is sucess
	public GarsaVik.NetworkServices.HTTPService.HTTPRequestMethod method;
	public ResponseStatus responseStatus;  	// http call status
	/// <summary>
	/// May be null; listeners create a default alert when it is.
	/// </summary>
	public AlertDialogInfo alertinfo;		// the alert dialog box with which the http error message is needed to be displayed
	public string requestUrl;				// track the url to which the request was initiated
	public object ObjectData;				// holds the downloaded data.
}
