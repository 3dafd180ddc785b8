/*
 * Factories for the hourly and daily bonus collection requests. Each builds an authenticated POST
 * that carries only the NONE parameter key.
 */
using GarsaVik;
using UnityEngine;
using SimpleJSON;
using GarsaVik.NetworkServices.HTTPService;

public class CollectBonusRequest :HttpRefactoring.AuthRequest{

    
		public CollectBonusRequest(){
        
		}

    
		#region Abstracts
		/// <summary>
		/// Every request this class builds reports 1 here.
		/// </summary>
		protected override int RetryAttemptsCount
		{
				get { return 1; }
		}
		#endregion
    
		#region Http_Collect_HourlyBonus
    
		public static HttpRefactoring.AuthRequest CollectHourlyBonus (HTTPResponseDelegate responseCB)
		{
				CollectBonusRequest request = CollectBonusRequest.CreateInstance<CollectBonusRequest>();
						request.Initialize(RequestType.POST, responseCB); 
						JSONNode json = JSON.Parse("{}");
						request.AddData(new HTTPParamKey[]{HTTPParamKey.NONE});
						// The hourly request assigns "/collect/hourlybonus" to kk and attaches no
						// JSON body.
						request.kk = "/collect/hourlybonus";
						return request;
		}
		#endregion
    
		#region Http_Collect_DailyBonus
    
		public static HttpRefactoring.AuthRequest CollectDailyBonus (HTTPResponseDelegate responseCB)
		{
				CollectBonusRequest request = CollectBonusRequest.CreateInstance<CollectBonusRequest>();
						request.Initialize(RequestType.POST, responseCB); 
						JSONNode json = JSON.Parse("{}");
						request.AddData(new HTTPParamKey[]{HTTPParamKey.NONE});
						// Same setup as the hourly request, with "/dailybonus/tracking" assigned
						// to kk.
						request.kk = "/dailybonus/tracking";
						return request;
		}
		#endregion
}
