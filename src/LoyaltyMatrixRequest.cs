/*
 * Factory for the VIP matrix request: an authenticated POST that carries only the NONE parameter
 * key, with "/get/vip/matrix" assigned to kk and a retry attempt count of 1.
 */
using GarsaVik;
using UnityEngine;
using SimpleJSON;
using GarsaVik.NetworkServices.HTTPService;

public class LoyaltyMatrixRequest :HttpRefactoring.AuthRequest{
    
    
		public LoyaltyMatrixRequest(){
        
		}

    
		#region Abstracts
		protected override int RetryAttemptsCount
		{
				get { return 1; }
		}
	
		#endregion
	
		#region Http_Get_Loyalty_Matrix
	
		public static HttpRefactoring.AuthRequest GetLoyaltyMatrix (HTTPResponseDelegate responseCB)
		{
					LoyaltyMatrixRequest request = LoyaltyMatrixRequest.CreateInstance<LoyaltyMatrixRequest>();
						request.Initialize(RequestType.POST, responseCB); 
						JSONNode json = JSON.Parse("{}");
						request.AddData(new HTTPParamKey[]{HTTPParamKey.NONE});
						request.kk = "/get/vip/matrix";
						return request;
		}
	
		#endregion
}
