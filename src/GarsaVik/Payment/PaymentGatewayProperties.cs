/*
 * Holds one payment gateway's provider key and display name, filled from a single JSON object by
 * Parse.
 */
using SimpleJSON;

namespace GarsaVik.Payment
{
	public class PaymentGatewayProperties {
		
		private string provider;
		private string displayName;
		
		public PaymentGatewayProperties (){}
		
		public string Provider
		{
			get { return provider; }
			set { provider = value; }
		}
		
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }	
		}
		
		/// <summary>
		/// Returns null for null input. Otherwise it returns a new instance, with Provider or
		/// DisplayName left null when the node for its key compares equal to null;
		/// PaymentGatewayDetails passes each providerList element here.
		/// </summary>
		public static PaymentGatewayProperties Parse(string jsonData)
		{
			PaymentGatewayProperties pgp = null;
			
			if(jsonData == null)
			{
				return pgp;			
			}
			
			
			JSONNode rootNode = JSONNode.Parse(jsonData);
			if(rootNode != null)
			{
				pgp = new PaymentGatewayProperties();
				if(rootNode["provider"] != null)
				{
					pgp.Provider = rootNode["provider"].Value;
				}
				if(rootNode["displayName"]  != null)
				{
					pgp.DisplayName = rootNode["displayName"].Value;
				}
			}
			return pgp;
		}
		
	}
}
