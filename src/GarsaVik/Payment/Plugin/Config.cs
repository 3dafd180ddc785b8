/*
 * Holds the settings for the native payment plugin and serialises them to a JSON string. The
 * properties are plain get/set except EnvironmentTypeCode and ToJsonString, which are computed on
 * each read.
 */
using System;
using SimpleJSON;

namespace GarsaVik.Payment.Plugin
{
	public class Config
	{
		private string secretKey;
		private string envType;
		private bool isDebug;	
		/// <summary>
		/// Defaults to true, so remember_user is written as "true" unless it is set otherwise.
		/// </summary>
		private bool rememberUser = true;
		private string merchant_privacy_policy_url;
		private string merchant_user_agreement_url;
		private bool businessCard;
		
		public string SecretKey {
			get {
				return secretKey;
			}
			set {
				secretKey = value;
			}
		}
		
		public string EnvironmentType {
			get {
				return envType;
			}
			set {
				envType = value;
			}
		}
		
		/// <summary>
		/// Maps envType exactly and case-sensitively: sandbox gives 1 and mock gives 2, while live,
		/// null, blank or anything else gives 0. Trim is used only for the blank check, so "
		/// sandbox" gives 0.
		/// </summary>
		public int EnvironmentTypeCode {
			get {
				int code = 0;
				if(envType!=null && !string.IsNullOrEmpty(envType.Trim()))
				{
					switch (envType) 
					{
						case "sandbox":
						{
							code = 1;
						}break;
						case "mock":
						{
							code = 2;
						}break;
						case "live":
						{
							code = 0;
						}break;
					default:
						code = 0;
							break;
					}
				}
				return code;
			}			
		}
		
		public string MerchantPrivacyPolicyURL {
			get {
				return merchant_privacy_policy_url;
			}
			set {
				merchant_privacy_policy_url = value;
			}
		}
		
		public string MerchantUserAgreementURL {
			get {
				return merchant_user_agreement_url;
			}
			set {
				merchant_user_agreement_url = value;
			}
		}
		
		public bool IsDebugEnabled {
			get {
				return isDebug;
			}
			set {
				isDebug = value;
			}
		}
		
		public bool RememberUser {
			get {
				return rememberUser;
			}
			set {
				rememberUser = value;
			}
		}
		
		public bool BusinessCard {
			get {
				return businessCard;
			}
			set {
				businessCard = value;
			}
		}
		/// <summary>
		/// String fields are added only when non-null, and env_type_code only together with
		/// env_type; the three flags are always written as "true" or "false" strings. E.g. envType
		/// sandbox with the other strings null gives env_type sandbox, env_type_code "1", is_debug
		/// false, remember_user true and business_card false.
		/// </summary>
		public string ToJsonString {
			get {
				JSONNode node = JSONNode.Parse("{}");
				if(SecretKey != null)
				{
					node.Add("secret_key",SecretKey);
				}			
				if(EnvironmentType != null)
				{
					node.Add("env_type",EnvironmentType);
				}
				if(EnvironmentType != null)
				{
					node.Add("env_type_code",EnvironmentTypeCode.ToString());
				}
				if(MerchantPrivacyPolicyURL != null)
				{
					node.Add("merchant_privacy_policy_url",MerchantPrivacyPolicyURL);
				}
				if(MerchantUserAgreementURL != null)
				{
					node.Add("merchant_user_agreement_url",MerchantUserAgreementURL);
				}
				
				node.Add("is_debug",!IsDebugEnabled ? "false" : "true");
				node.Add("remember_user",!RememberUser ? "false": "true");
				node.Add("business_card",!BusinessCard ? "false" : "true");
				
				return node.ToString();
			}
		}
		
	}
}
