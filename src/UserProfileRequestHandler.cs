/*
 * Builds AuthRequest POST requests for the user profile and its paged avatar list. Each request
 * allows one retry, and UriPath is inherited from AuthRequest because this class does not override
 * it.
 */
using GarsaVik;
using GarsaVik.NetworkServices.HTTPService;
using SimpleJSON;
using HttpRefactoring;

public class UserProfileRequestHandler : AuthRequest
{
	protected override int RetryAttemptsCount
	{
		get 
		{
			return 1;
		}
	} 
	
	
	public static HTTPRequest CreateGetUserProfileRequest(HTTPResponseDelegate responseCB = null)
	{
		UserProfileRequestHandler request = CreateInstance<UserProfileRequestHandler>();
		request.Initialize(RequestType.POST, "/userprofile/get", responseCB, null);		
		request.AddData(new HTTPParamKey[1]); 
		return request;
	}

	public static HTTPRequest CreateAvatarListRequest(int setNo, int itemsPerPage, HTTPResponseDelegate responseCB = null)
	{
		UserProfileRequestHandler request = CreateInstance<UserProfileRequestHandler>();
		request.Initialize(RequestType.POST, "/userprofile/avatars", responseCB, null);		
		request.AddData(new HTTPParamKey[1]); 
		// The body sends both numbers as strings, e.g. setNo 3 and itemsPerPage 20 give pn "3" and
		// ic "20", the same keys AvatarReq.ToJSON writes.
		JSONNode jsonData = JSONNode.Parse("{}");
		jsonData.Add("pn", setNo.ToString());
		jsonData.Add("ic", itemsPerPage.ToString());
		request.AddData(jsonData);
		return request;
	}
}
