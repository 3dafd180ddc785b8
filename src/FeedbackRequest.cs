/*
 * Builds authenticated POST requests for the rating endpoints. Each factory adds the game token
 * and a JSON body with a single field, either the rate or the comments text. It returns the
 * request unsent, so the caller must call SendReq. Instances of this class override the retry
 * count to one.
 */
using GarsaVik;
using UnityEngine;
using SimpleJSON;
using GarsaVik.NetworkServices.HTTPService;

public class FeedbackRequest : HttpRefactoring.AuthRequest {
	
	
	public FeedbackRequest() { }

	override protected int RetryAttemptsCount 
	{
		get { return 1; }
	}
	

	public static HTTPRequest CreateRatingReq(int rate,
	                                          HTTPResponseDelegate responsedelegate)
	{
		HTTPRequest httpRequest = HttpRefactoring.AuthRequest.CreateRequest (RequestType.POST, "set/player/rating",
		                                                                     responsedelegate);
		httpRequest.AddData(HTTPParamKey.GarsaVikTocken);
		JSONNode requestJson = JSONNode.Parse("{}");
		// The rate is sent as a JSON string, so a rating of 4 goes out as "4" rather than the
		// number 4.
		requestJson.Add("rate",rate.ToString());
		httpRequest.AddData(requestJson);
		return httpRequest;
	}


	public static HTTPRequest CreateSubmitReq(string comments,
	                                          HTTPResponseDelegate responsedelegate)
	{
		HTTPRequest httpRequest = HttpRefactoring.AuthRequest.CreateRequest (RequestType.POST, "set/player/rating/feedback",
		                                                                     responsedelegate);

		httpRequest.AddData(HTTPParamKey.GarsaVikTocken);
		JSONNode requestJson = JSONNode.Parse("{}");
		requestJson.Add("comments",comments);
		httpRequest.AddData(requestJson);
		return httpRequest;
	}
}
