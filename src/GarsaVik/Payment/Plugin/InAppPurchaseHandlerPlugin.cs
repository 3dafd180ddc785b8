/*
 * Bridges Unity to an Android in-app billing plugin through one static AndroidJavaObject.
 * InitInAppPurchase fetches and initialises that object for the GOOG provider. The product check,
 * purchase and consume calls forward strings to it only while it is set, and DeInit shuts it down
 * and clears it so a later init fetches it again. Each method returns whether the call was handed
 * over, not any outcome from the Java side.
 */
using UnityEngine;
using System.Reflection;
using SimpleJSON;
using GarsaVik.Payment;

namespace GarsaVik.Payment.Plugin
{
	public class InAppPurchaseHandlerPlugin : MonoBehaviour 
	{	
		private static AndroidJavaObject IABActivityContext;
		
		public static bool InitInAppPurchase(string provider, string gameObjectName, string methodName, string config)
		{	
			JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"] : provider = "+provider+": gameObjectName = "+gameObjectName+": methodName = "+methodName,LogLevel.VERBOSE);
			
			bool issucceed = true;
			// Empty arguments fail before any Java call; a provider other than GOOG only logs and
			// still returns true.
			if(string.IsNullOrEmpty(provider) || string.IsNullOrEmpty(gameObjectName) || string.IsNullOrEmpty(methodName))
			{
				return false;
			}
			
			switch(provider)
			{
			case "GOOG":{
				// Skipped once the object exists, so repeat inits return true without calling
				// InitService again.
				if(IABActivityContext == null)
				{	
					using (AndroidJavaClass jc = new AndroidJavaClass ("com.iproinc.inappbilling.plugin.InAppBillingPlugin"))
					{
						if(jc!=null)
						{								
							IABActivityContext = jc.CallStatic<AndroidJavaObject> ("instance");
							if(IABActivityContext!=null)
							{
								IABActivityContext.Call("InitService",gameObjectName,methodName,config);																																	
							}
							else
							{
								// The object stays null on this failure, so the next init call
								// retries.
								issucceed = false;
							}
						}
					}
				}
			}break;
			default:
			{
				JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"] : provider not matched ",LogLevel.VERBOSE);
			}break;
			}
			return issucceed;			
		}
		//Method to check the store(google) have the packages we supplied.
		public static bool CheckAvailablePackages(string productList)
		{		
				JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"] : productList = "+productList,LogLevel.VERBOSE);
			
				bool issucceed = true;
				// Switches on the configured provider from InAppPurchase, not on a parameter;
				// without an initialised object, or for another provider, it returns false.
				switch(InAppPurchase.Instance.ProviderConfig.Provider)
				{
				case "GOOG":
				{	
					if(IABActivityContext!=null)
					{	
						IABActivityContext.Call("GetProducts", productList);							
									
					}
					else
					{
						issucceed = false;
					}		        
					
				}break;
				default:
				{
					issucceed = false;
				}break;
			}    
			return issucceed;
		}
		
		public static bool PurchaseProducts(string info, string provider = null)
		{	
				 JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE);
				 
				bool issucceed = false;
				// Returns true only after BuyProduct was called on an initialised GOOG object.
				switch(InAppPurchase.Instance.ProviderConfig.Provider)
				{
				case "GOOG":
				{									 
					if(IABActivityContext!=null)
					{
						IABActivityContext.Call("BuyProduct",info);						
						issucceed = true;
					}
					
				}break;			
			}
			return issucceed;
		}
		
		public static bool DeInit(string provider)
		{	
			bool issucceed = false;
			if(string.IsNullOrEmpty(provider))
			{
				return false;
			}
			switch(provider)
			{
			case "GOOG":
			{																				
				if(IABActivityContext!=null)
				{						
					IABActivityContext.Call("DeInitPlugin");
					// Cleared so InitInAppPurchase creates and initialises a fresh instance next
					// time.
					IABActivityContext = null;
					issucceed = true;
				}
					
			}break;			
			}
			return issucceed;
		}
		
		//Method to consume the product our packages in google
		public static bool ConsumeProducts(string info){
				bool issucceed = true;
				switch(InAppPurchase.Instance.ProviderConfig.Provider)
				{
				case "GOOG":
				{					
					if(IABActivityContext!=null)
					{	
						IABActivityContext.Call("ConsumeProduct",info);						
									
					}
					else
					{
						issucceed = false;
					}		        
					
				}break;
				default:
				{
					issucceed = false;
				}break;
			}    
			return issucceed;
		}
	}
}
