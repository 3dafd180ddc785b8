/*
 * Reads a gateway list from JSON text. Parse takes the providerList array and hands each element,
 * re-serialized to text, to PaymentGatewayProperties.Parse, collecting the results in
 * ProviderList.
 */
using System.Collections.Generic;
using SimpleJSON;

namespace GarsaVik.Payment
{
	public class PaymentGatewayDetails
	{
		
		private List<PaymentGatewayProperties> providerList;
		
		public PaymentGatewayDetails (){}
		
		public List<PaymentGatewayProperties> ProviderList
		{
			get { 
				return providerList;
			}
			
			set { 
				providerList = value;
			}
		}

		/// <summary>
		/// Returns null only for null input. Otherwise it returns an instance whose ProviderList
		/// stays null when providerList is absent or an empty array, so callers must check it
		/// before iterating.
		/// </summary>
		public static PaymentGatewayDetails Parse(string jsonData)
		{
			PaymentGatewayDetails pgd = null;
			
			if(jsonData == null)
			{
				return pgd;			
			}
			
			
			JSONNode rootNode = JSONNode.Parse(jsonData);
			if(rootNode != null)
			{
				pgd = new PaymentGatewayDetails();
				if(rootNode["providerList"] != null)
				{
					JSONArray pl = rootNode["providerList"].AsArray;
					if(pl != null && pl.Count > 0)
					{
						pgd.ProviderList = new List<PaymentGatewayProperties>();
					}
					
					if(pl != null && pl.Count > 0)
					{
						foreach(JSONNode prop in pl)
						{
							pgd.ProviderList.Add(PaymentGatewayProperties.Parse(prop.ToString()));
						}
					}
				}
			}
			return pgd;
		}	
	}
}
