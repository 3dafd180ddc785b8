/*
 * Posts a GET_LEADERS request carrying a LeaderBoardRequest. ToJSON serializes the session token
 * and the board type code and leaves out null fields.
 */
using GarsaVik;
using GarsaVik.HTTPService;
using SimpleJSON;


public sealed class SendLeaderBoardRequest{


    public static void GetLeaders(LeaderBoardRequest lBR, HTTPResponseDelegate responseCB)
    {
        HTTPRequest leaderBoardtRequest = new HTTPRequest();
        // The request object is attached as lbRequest, not as jsonData; responseCB receives the
        // reply.
        leaderBoardtRequest.lbRequest = lBR;
        leaderBoardtRequest.requestMethod = HTTPRequestMethod.GET_LEADERS;
        leaderBoardtRequest.requestType = HTTPRequestType.POST;
        leaderBoardtRequest.responseCB = responseCB;
        HTTPManager.Instance.PostRequest(leaderBoardtRequest);
    }
}
public class LeaderBoardRequest{

    public string garsaVikToken;
    public string ct;
    public string ToJSON{
        get{
        JSONNode jsonObj = JSONNode.Parse("{}");
        // Null fields are left out; with ct null the JSON holds only garsaVikToken.
        if (garsaVikToken != null)
            jsonObj.Add("garsaVikToken", garsaVikToken);
        if (ct!=null)
            jsonObj.Add("ct", ct);
       return jsonObj.ToString();
        }
    }
}
