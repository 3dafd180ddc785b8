/*
 * Builds the JSON body for authentication calls. Callers fill the public fields and then read
 * ToJSON, which adds a key only for fields that are not null. Nested objects and arrays are added
 * only when they would hold at least one entry. The clientIdentity key is the exception and is
 * written on every read. SendAuthRequest either hands the object to HTTPRequest.authRequest or
 * stores the ToJSON string directly in jsonData.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using GarsaVik;
using GarsaVik.Payment;

namespace GarsaVik.Auth.Request
{
	public class AuthRequest
	{
		public string username;
		public string useremail;
		public string garsaVikToken ;
		public List<Credential> credential;
		public string provider;
		public string skin;
		public string network;
		public GPS gps;
		public string udid;
		public TransactionInfo txnInfo;
		public List<TransactionInfo> txnReconcile = null;
		public string isLocationEnabled;
		public UserAccessOrPlayMode userPlayMode;
		public string zipCode;
		public string appIdentity;
		public string pnToken = null;
		public string cid = null;
		public string dob = null;
		public string AppVersion;
		public string guestemail = null;
		/// <summary>
		/// When the flag is true, appIdentity is copied from ApplicationProperty and later sent as
		/// "appIden". When it is false, the field stays null and the key is left out;
		/// ChangePlayMode passes false.
		/// </summary>
		public AuthRequest(bool isAppidentifierRequiered)
		{
			if(isAppidentifierRequiered)
			{
				appIdentity = ApplicationProperty.AppIdentity;
			}
		}
		/// <summary>
		/// Builds a new string on every read, so two reads differ at least in the clientIdentity
		/// timestamp.
		/// </summary>
		public string ToJSON
		{
			get
			{
				JSONNode jsonNode = JSONNode.Parse ("{}");
				// This object is created up front but is attached under "txn" only if at least one
				// transaction property is set.
				JSONNode jsonTxnNode = JSONNode.Parse("{}");

				if (username != null)
				{
					jsonNode.Add("username", username);
				}
				if (useremail != null)
				{
					jsonNode.Add("useremail", useremail);
				}
				if (garsaVikToken != null)
				{
					jsonNode.Add("garsaVikToken", garsaVikToken);
				}
				if (credential != null)
				{
					// Each entry always carries "type" and "value". The "newpwd" key is added only
					// for a non-empty string. A non-null but empty list still produces
					// "credential": [].
					JSONNode jsonCredentialArray = JSONNode.Parse("[]");
					foreach (Credential list in credential) 
					{
						JSONNode jsonCred = JSONNode.Parse("{}");
						jsonCred.Add("type", list.CredentialType);
						jsonCred.Add("value", list.CredentialValue);
						if(list.NewPwd != null && list.NewPwd.Length > 0)
						{
							jsonCred.Add ("newpwd", list.NewPwd);
						}
						jsonCredentialArray.Add(jsonCred);
					}
					jsonNode.Add("credential", jsonCredentialArray);
				}
				if (provider != null)
				{
					jsonNode.Add("provider", provider);
				}
				if (skin != null)
				{
					jsonNode.Add("skin", skin);
				}

				// The value is "AND_SA-" followed by the current time in milliseconds from
				// PickitUtils. Because it is added here without any condition, no request body is
				// ever an empty object.
				jsonNode.Add("clientIdentity", "AND_SA-"+PickitUtils.GetCurrentTimeInMilliseconds());

				if (gps != null)
				{
					// The latitude and longitude strings are copied as given; SendAuthRequest
					// formats them to six decimals before setting them.
					JSONNode jsonGPSNode1 = JSONNode.Parse("{}");
					jsonGPSNode1.Add("latitude", gps.latitude);
					jsonGPSNode1.Add("longitude", gps.longitude);
					jsonNode.Add("gps", jsonGPSNode1);
				}
				if (udid != null)
				{
					jsonNode.Add("udid", udid);
				}

				// A TransactionInfo whose properties are all null adds nothing, so no empty "txn"
				// object is sent.
				if(txnInfo != null)
				{
					if(txnInfo.TxnRefId != null)
					{	
						jsonTxnNode.Add("txnrefid", txnInfo.TxnRefId);
					}
					if(txnInfo.TxnProductId != null)
					{	
						jsonTxnNode.Add("txnproductid", txnInfo.TxnProductId);
					}
					if(txnInfo.TxnId != null)
					{	
						jsonTxnNode.Add("txnid", txnInfo.TxnId);
					}
					if(txnInfo.TxnReceipt != null)
					{	
						jsonTxnNode.Add("txnreceipt", txnInfo.TxnReceipt);
					}
					if(txnInfo.TxnData != null)
					{	
						jsonTxnNode.Add("txndata", txnInfo.TxnData);
					}
					if(txnInfo.GetIsRetry != null)
					{	
						jsonTxnNode.Add("isretry", txnInfo.GetIsRetry);
					}
					if(jsonTxnNode.Count > 0)
					{
						jsonNode.Add ("txn", jsonTxnNode);

					}
				}

				if(txnReconcile != null && txnReconcile.Count > 0)
				{
					JSONNode jsonTxnNodeArray = JSONNode.Parse("[]");
					// The loop variable hides the txnInfo field, so inside this loop txnInfo means
					// the current list entry. Null entries and entries with no set properties are
					// skipped. The array is attached only if something remains.
					foreach (TransactionInfo txnInfo in txnReconcile) 
					{

						if (txnInfo != null)
						{
							JSONNode jsonTxnNode1 = JSONNode.Parse("{}");
							if(txnInfo.TxnRefId != null)
							{	
								jsonTxnNode1.Add("txnrefid", txnInfo.TxnRefId);
							}
							if(txnInfo.TxnProductId != null)
							{	
								jsonTxnNode1.Add("txnproductid", txnInfo.TxnProductId);
							}
							if(txnInfo.TxnId != null)
							{	
								jsonTxnNode1.Add("txnid", txnInfo.TxnId);
							}
							if(txnInfo.TxnReceipt != null)
							{	
								jsonTxnNode1.Add("txnreceipt", txnInfo.TxnReceipt);
							}
							if(txnInfo.TxnData != null)
							{	
								jsonTxnNode1.Add("txndata", txnInfo.TxnData);
							}
							if(txnInfo.GetIsRetry != null)
							{	
								jsonTxnNode1.Add("isretry", txnInfo.GetIsRetry);
							}
							if(jsonTxnNode1.Count > 0)
							{	
								jsonTxnNodeArray.Add(jsonTxnNode1);
							}
						}
					}
					if(jsonTxnNodeArray.Count > 0)
					{
						jsonNode.Add("txnReconcile", jsonTxnNodeArray);
					}
				}

				// The block runs only when Mode is set. "message" is added only when it too is
				// present.
				if (userPlayMode != null && userPlayMode.Mode != null) {
					JSONNode jsonUserPlayModeNode = JSONNode.Parse ("{}");
					if (userPlayMode.Mode != null) {
						jsonUserPlayModeNode.Add ("mode", userPlayMode.Mode);
					}
					if (userPlayMode.Message != null) {
						jsonUserPlayModeNode.Add ("message", userPlayMode.Message);
					}
					jsonNode.Add ("userPlayMode", jsonUserPlayModeNode);
				}

				if(isLocationEnabled != null)
				{
					// Only the exact, case-sensitive strings "true" and "false" are forwarded; any
					// other value is dropped without error.
					if(isLocationEnabled.Equals("true") || isLocationEnabled.Equals("false"))
					{
						jsonNode.Add("isLocationEnabled", isLocationEnabled);
					}
				}

				if(zipCode != null)
				{
					// Several keys differ from the field names: zipCode goes out as "zip",
					// appIdentity as "appIden" and AppVersion as "appversion".
					jsonNode.Add ("zip", zipCode);
				}
				if(appIdentity != null)
				{
					jsonNode.Add ("appIden", appIdentity);
				}
				if(pnToken != null)
				{
					jsonNode.Add ("pnToken", pnToken);
				}

				if(cid != null)
				{
					jsonNode.Add ("cid", cid);
				}

				if(dob != null)
				{
					jsonNode.Add ("dob", dob);
				}

				if(AppVersion != null){
					jsonNode.Add ("appversion", AppVersion);
				}
				if(guestemail != null){
					// This writes the same "useremail" key that the useremail field uses, and it
					// comes after it in the body.
					jsonNode.Add ("useremail",guestemail);
				}
				return jsonNode.ToString();
			}
		}
	}


}
