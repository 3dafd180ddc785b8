/*
 * Wraps an AddChipsRequest in an HTTPRequest and posts it through HTTPManager.Instance, and the
 * reply goes to the supplied callback.
 */
using GarsaVik.HTTPService;

namespace GarsaVik.AddChips
{
    public sealed class SendAddChipsRequest
    {
        #region PUBLIC METHODS
        public static void GetChips(AddChipsRequest aCR, HTTPResponseDelegate responseCB)
        {
            HTTPRequest request = new HTTPRequest();
            request.acRequest = aCR;
            // GetChips and AddChips differ only in this method: GET_CHIPS requests the package
            // list, and ADD_CHIPS is sent with the chosen package count.
            request.requestMethod = HTTPRequestMethod.GET_CHIPS;
            request.requestType = HTTPRequestType.POST;
            request.responseCB = responseCB;
            HTTPManager.Instance.PostRequest(request, 50, true);
        }

        public static void AddChips(AddChipsRequest aCR, HTTPResponseDelegate responseCB)
        {
            HTTPRequest request = new HTTPRequest();
            request.acRequest = aCR;
            request.requestMethod = HTTPRequestMethod.ADD_CHIPS;
            request.requestType = HTTPRequestType.POST;
            request.responseCB = responseCB;
            HTTPManager.Instance.PostRequest(request, 50, true);
        }
        #endregion
    }
}
