/*
 * Creates POST requests for account fund details as AuthRequest instances. It overrides the URI
 * path and the retry count, passes the caller's optional response callback to Initialize, and
 * returns the built request for the caller to send.
 */
using GarsaVik;
using GarsaVik.NetworkServices.HTTPService;
using SimpleJSON;
using HttpRefactoring;


public class AccountFundsHandler : AuthRequest
{
	private string AuthUri = "telnera-auth/funds";

	public override string UriPath
	{
		get {
			return AuthUri;
		}
	}

	protected override int RetryAttemptsCount
	{
		get 
		{
			return 1;
		}
	} 
	
	
	public static HTTPRequest CreateGetAccountFundDetailsRequest(HTTPResponseDelegate responseCB = null)
	{
		AccountFundsHandler request = CreateInstance<AccountFundsHandler>();
		// Posts to "/wallet" under the "telnera-auth/funds" path above, with one retry.
		request.Initialize(RequestType.POST, "/wallet", responseCB, null);		
		request.AddData(new HTTPParamKey[1]); 
		return request;
	}
}
