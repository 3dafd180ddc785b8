/*
 * Drives the gift feature. A MonoBehaviour keeps a gift-count badge in step with Gifting
 * broadcasts. When the gift button is clicked, it asks the gift server for the playing-friends
 * list and opens a popup from the result. GiftingRequest builds the POST requests to that server,
 * one factory per endpoint, each adding a parameter array and, where needed, a JSON body.
 * RedeemGifting, ChipsGifting, PlayingFriendGifting and FriendsGifting turn JSON response text
 * into plain objects; each Parse returns null for null text or for JSON with no entries. The click
 * path runs OnClickGift, then RequestPlayingFriends, then PlayingFriendListener, and ends with a
 * GiftHandler or AssetParser popup under _UIParent.
 */
using GarsaVik;
using System;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.BroadcastService;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Notifications;
using SimpleJSON;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class GiftManager : MonoBehaviour, IBroadcastListner{
	[SerializeField] private GameObject   _GiftCountNotification = null;
	[SerializeField] private UILabel      _NotificationCount     = null;
	[SerializeField] private GameObject   _UIParent              = null;
	[SerializeField] private UIButton     _GiftingButton         = null;
	[SerializeField] private GarsaVik.Casino.Header.AbstractGameHeaderHandler _Lobby = null;

	/// <summary>
	/// Paired with the removal in OnDestroy, so this object is registered for Gifting broadcasts
	/// only while it exists.
	/// </summary>
	private void Awake(){
		BroadcastManager.AddListner(BroadcastKeys.Gifting, this);
	}

	private void Start(){
	}

	private void OnDestroy(){
		BroadcastManager.RemoveLisnter(BroadcastKeys.Gifting, this);
	}

	/// <summary>
	/// Uses Double.Parse, so a null or non-numeric string throws instead of changing the balance;
	/// with no lobby header assigned the call does nothing.
	/// </summary>
	public void SetChips(string chips){
		if (_Lobby != null){
			_Lobby.ChipsBalance = Double.Parse(chips);
		}
	}

	/// <summary>
	/// Shows the badge only for a positive count, e.g. 3 shows "3" while 0 or a negative number
	/// hides it; the label text is still updated while hidden. The label is touched only when both
	/// the badge and the label are assigned.
	/// </summary>
	private void SetGiftNotificationCount(int TotalCount = 0){
		var _value = TotalCount > 0;

		if (_GiftCountNotification != null){
			_GiftCountNotification.SetActive(_value);
			if (_NotificationCount != null){
				_NotificationCount.text = TotalCount.ToString();
			}
		}
	}
	
	/// <summary>
	/// Acts only on Gifting broadcasts and walks every element of data, so several GiftingData
	/// items in one message are applied in order and the last one with a count is what the badge
	/// shows. Items of other types are skipped, and Int32.Parse throws on a count that is not a
	/// whole number.
	/// </summary>
	public void BroadcastMessage(BroadcastKeys key, object[] data){
		if (key.Equals(BroadcastKeys.Gifting)){
			if (data != null){
				if (data.Length > 0){
					for (var i = 0; i < data.Length; i++){
						if (data[i] is Notification.GiftingData){
							var _g = (Notification.GiftingData)data[i];
							if (_g != null){
								if (!String.IsNullOrEmpty(_g.GiftNotificData.GiftCount)){
									SetGiftNotificationCount(Int32.Parse(_g.GiftNotificData.GiftCount));
								}
							}
							// Logged for each GiftingData item, whether or not it carried a count.
							PickitUtils.Log("Filled By BroadCast");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides the badge before the request goes out; it reappears only when a later Gifting
	/// broadcast reports a positive count.
	/// </summary>
	public void OnClickGift(){
		if (_GiftCountNotification != null){
			_GiftCountNotification.SetActive(false);
		}
		RequestPlayingFriends();
	}

	/// <summary>
	/// The status dialog shown here is hidden at the end of PlayingFriendListener, after whichever
	/// branch the response status selects.
	/// </summary>
	public void RequestPlayingFriends(){
		StatusDialog.Show();
		HTTPRequest req = GiftingRequest.CreateGiftPlayingFriendRequest(PlayingFriendListener);
		req.SendReq();
	}

	/// <summary>
	/// On success, a guest-conversion notification takes priority: when present, only the guest
	/// popup opens and the friend lists are not shown. Otherwise the gift popup receives this
	/// manager, the parsed data and a page range. If the response data, the parse result or the
	/// popup config is missing, no popup appears. Fail and ServerError show the server's alert only
	/// if one came back; any other status is just logged.
	/// </summary>
	public void PlayingFriendListener(HTTPResponse response){
		switch (response.responseStatus){
			case ResponseStatus.Success:
				
				if (response.responseData != null){
					PlayingFriendGifting _playingfriend = PlayingFriendGifting.Parse(response.responseData);
					if (_playingfriend != null){
						
						var config = ApplicationConfig.GetConfig<SlotPopupConfig>(ApplicationConfig.Instance._CommonAlerts);
						
						if (config != null){
						
							if (_playingfriend.GuestConversion != null){
								var popup =  NGUITools.AddChild(_UIParent, config._GuestConversion);
								popup.GetComponent<AssetParser>().SetAsset(this, _playingfriend.GuestConversion, popup);
							} else{
								var popup = NGUITools.AddChild(_UIParent, config._GiftPopup);
								PageData _pd = new PageData();
								_pd.FromIndex = 1;
								// The page range runs from 1 to the TotalCollectGiftPage value the
								// freshly created popup holds before SetPlayingFriend is called.
								_pd.ToIndex   = popup.GetComponent<GiftHandler>().TotalCollectGiftPage;
							
								popup.GetComponent<GiftHandler>().SetGiftManager(this);
								popup.GetComponent<GiftHandler>().SetPlayingFriend(_playingfriend, _pd);
								popup.GetComponent<GiftHandler>().SetTotalGiftCollectValue(_playingfriend);
							}
						}
					}
				}
				break;
			
			case ResponseStatus.Fail:
				if (response.alertinfo != null){
					AlertDialog.Create(response.alertinfo);
				}
				break;
			
			case ResponseStatus.ServerError:
				if (response.alertinfo != null){
					AlertDialog.Create(response.alertinfo);
				}
				break;
			
			default:
				PickitUtils.Log("default : " + response.responseData);

				break;
		}
		// Placed after the switch so the dialog opened in RequestPlayingFriends is closed on
		// success, failure and unknown statuses alike.
		StatusDialog.Hide();
	}
}

/// <summary>
/// Every request built here targets ApplicationProperty.GiftServerUrl with the GiftUri path,
/// reports a retry count of 1 and uses the SEQ request property; the endpoint name passed to
/// CreateRequest selects the operation.
/// </summary>
public class GiftingRequest : HTTPRequest{
	private const String GiftUri = "ringitgames-gift/gift";
	private const int RetryCount = 1;

	public override String SERVER_URL{
		get { return ApplicationProperty.GiftServerUrl; }
	}

	public override String UriPath{
		get{ return GiftUri; }
	}

	public override String REQUEST_METHOD{
		get { return kk; }
	}

	protected override int RetryAttemptsCount{
		get { return RetryCount; }
	}

	public override RequestProperty REQUEST_PROPERTY{
		get { return RequestProperty.SEQ; }
	}

	/// <summary>
	/// Creates the instance through CreateInstance and then Initialize instead of a constructor;
	/// each public factory below goes through here.
	/// </summary>
	protected static GiftingRequest CreateRequest(RequestType requestType, String requestMethod, HTTPResponseDelegate ResponseCB,
		String Version = null, HttpRequestPriority priority = HttpRequestPriority.DEFAULT){
		GiftingRequest mRequest = CreateInstance<GiftingRequest>();
		mRequest.Initialize(requestType, requestMethod, ResponseCB, Version, priority);
		return mRequest;
	}

	/// <summary>
	/// Replaces the response callback given at creation.
	/// </summary>
	public void SetCallback(HTTPResponseDelegate responseCB){
		mResponseCB = responseCB;
	}

	public static HTTPRequest CreateGiftPlayingFriendRequest(HTTPResponseDelegate responseListener){
		HTTPRequest mRequest = CreateRequest(RequestType.POST, "get/playing/friends", responseListener);
		mRequest.AddData(new HTTPParamKey[1]);
		return mRequest;
	}

	public static HTTPRequest CreateSuggestedFriendsRequest(HTTPResponseDelegate responseListener){
		var mRequest = CreateRequest(RequestType.POST, "get/suggested/friends", responseListener);
		mRequest.AddData(new HTTPParamKey[1]);
		return mRequest;
	}

	/// <summary>
	/// The giftId argument is sent in the JSON body under the key "receiverId".
	/// </summary>
	public static HTTPRequest CreateSendGiftRequest(HTTPResponseDelegate responseListener, String giftId){
		var mRequest = CreateRequest(RequestType.POST, "to/friend", responseListener);
		mRequest.AddData(new HTTPParamKey[1]);

		var data = JSON.Parse("{}");
		data.Add("receiverId", giftId);

		mRequest.AddData(data);
		return mRequest;
	}

	/// <summary>
	/// Builds a "giftId" object keyed by each entry's GiftId as text, with its Id as the value,
	/// e.g. GiftId 7 with Id "abc" gives {"7":"abc"}. Entries with the same GiftId share one key,
	/// and an empty list sends {}. The resend flag goes out as the text "True" or "False" from
	/// bool.ToString.
	/// </summary>
	public static HTTPRequest CreateRedeemGiftRequest(HTTPResponseDelegate responseListener, List<FriendsGifting> GiftIds, bool IsResendGift){
		var mRequest = CreateRequest(RequestType.POST, "redeem", responseListener);
		mRequest.AddData(new HTTPParamKey[1]);

		var        data  =  JSON.Parse("{}");

		foreach (var giftId in GiftIds){
			data.Add(giftId.GiftId.ToString(), giftId.Id);
		}
		
		var _resendGift = JSON.Parse("{}");
		_resendGift.Add("resendGift", IsResendGift.ToString());
		_resendGift.Add("giftId", data);
		mRequest.AddData(_resendGift);
		return mRequest;
	}
	
	/// <summary>
	/// Emails go into a JSON array in list order; type is sent as text, e.g. 2 becomes "2".
	/// </summary>
	public static HTTPRequest CreateEmailSuggestedFriendsRequest(HTTPResponseDelegate responseListener, List<String> emailIds, int type){
		var mRequest = CreateRequest(RequestType.POST, "get/email/suggested/friends", responseListener);
		mRequest.AddData(new HTTPParamKey[1]);

		var data = JSON.Parse("[]");
		foreach (var email in emailIds){
			data.Add(email);
		}
		
		var _obj = JSON.Parse("{}");
		_obj.Add("email", data);
		_obj.Add("type", type.ToString());
		
		mRequest.AddData(_obj);
		return mRequest;
	}
}

public class RedeemGifting{
	private ChipsGifting chips;

	public ChipsGifting Chips{
		get { return chips; }
		set { chips = value; }
	}

	/// <summary>
	/// Chips is set only when a "chips" node is present; that node is serialized back to text and
	/// handed to ChipsGifting.Parse.
	/// </summary>
	public static RedeemGifting Parse(string jsonData){
		RedeemGifting _res = null;

		if (jsonData == null){
			return _res;
		}

		var data = JSON.Parse(jsonData);
		if (data != null && data.Count> 0){
			
			_res = new RedeemGifting();
			if (data["chips"] != null){
				_res.Chips = ChipsGifting.Parse(data["chips"].ToString());
			}
		}
		return _res;
	}
}

public class ChipsGifting{
	private string balance;

	public string Balance{
		get { return balance; }
		set { balance = value; }
	}

	/// <summary>
	/// Balance keeps the node's text value and is not converted to a number here.
	/// </summary>
	public static ChipsGifting Parse(string jsonData){
		ChipsGifting _res = null;

		if (jsonData == null){
			return _res;
		}

		var data = JSON.Parse(jsonData);
		if (data != null && data.Count > 0){
			_res = new ChipsGifting();
			if (data["balance"] != null){
				_res.Balance = data["balance"].Value;
			}
		}
		return _res;
	}
}

/// <summary>
/// Parsed playing-friends response: the "pf", "rf" and "sf" friend arrays, the "tgr" and "rpd"
/// counts, an alert message and an optional guest-conversion notification.
/// </summary>
public class PlayingFriendGifting{
	private List<FriendsGifting> pf;
	private List<FriendsGifting> rf;
	private List<FriendsGifting> sf;
	private          int                     tgr;
	private          int                     rpd;
	private AlertDialogInfo       msg;
	private PageData pageData;
	private Notification guestConversion;
	
	public List<FriendsGifting> PlayingFriends{
		get { return pf; }
		set { pf = value; }
	}

	public List<FriendsGifting> RecivedFriendGift{
		get { return rf; }
		set { rf = value; }
	}

	public List<FriendsGifting> SuggestedFriendGift{
		get { return sf; }
		set { sf = value; }
	}

	public int TotalGiftRecived{
		get { return tgr; }
		set { tgr = value; }
	}

	public int RedeemGiftCount{
		get { return rpd; }
		set { rpd = value; }
	}

	public AlertDialogInfo Message{
		get { return msg; }
		set { msg = value; }
	}
	
	public PageData PageData{
		get { return pageData; }
		set { pageData = value; }
	}
	
	public Notification GuestConversion{
		get { return guestConversion; }
		set { guestConversion = value; }
	}

	/// <summary>
	/// Each list stays null unless its array has at least one element, so callers must treat null
	/// as empty. Page data is read from the whole response text, not from a single key. For the
	/// alert, "msg" wins over "response" when both are present.
	/// </summary>
	public static PlayingFriendGifting Parse(string jsonData){
		PlayingFriendGifting _res = null;

		if (jsonData == null){
			return _res;
		}

		var data = JSON.Parse(jsonData);

		if (data != null && data.Count > 0){
			_res = new PlayingFriendGifting();
			_res.pageData = global::PageData.JsonToPageData(jsonData);
			if (data["pf"] != null){
				var ja = data["pf"].AsArray;
				if (ja != null && ja.Count > 0){
					_res.PlayingFriends = new List<FriendsGifting>();
					for (int i = 0; i < ja.Count; i++){
						_res.PlayingFriends.Add(FriendsGifting.Parse(ja[i].ToString()));
					}
				}
			}

			if (data["rf"] != null){
				var ja = data["rf"].AsArray;
				if (ja != null && ja.Count > 0){
					_res.RecivedFriendGift = new List<FriendsGifting>();
					for (int i = 0; i < ja.Count; i++){
						_res.RecivedFriendGift.Add(FriendsGifting.Parse(ja[i].ToString()));
					}
				}
			}

			if (data["sf"] != null){
				var ja = data["sf"].AsArray;
				if (ja != null && ja.Count > 0){
					_res.SuggestedFriendGift = new List<FriendsGifting>();
					for (int i = 0; i < ja.Count; i++){
						_res.SuggestedFriendGift.Add(FriendsGifting.Parse(ja[i].ToString()));
					}
				}
			}
			
			
			if (data["gucNotif"] != null){
				_res.GuestConversion = Notification.ParseNotification(data["gucNotif"].ToString());
			}

			if (data["msg"] != null){
				_res.Message = AlertDialogInfo.Parse(data["msg"]);
			}else if(data["response"] != null){
				_res.Message = AlertDialogInfo.Parse(data["response"]);
			}

			if (data["tgr"] != null){
				_res.TotalGiftRecived = data["tgr"].AsInt;
			}

			if (data["rpd"] != null){
				_res.RedeemGiftCount = data["rpd"].AsInt;
			}
		}
		return _res;
	}
}

/// <summary>
/// One entry from the "pf", "rf" or "sf" arrays; fields missing from the JSON keep their defaults
/// of null, false or 0.
/// </summary>
public class FriendsGifting{
	private string id;
	private string name;
	private bool   disableBtn;
	private string avatar;
	private int    giftId;
	private float  giftValue;

	public string Id{
		get { return id; }
		set { id = value; }
	}

	public string Name{
		get { return name; }
		set { name = value; }
	}

	public bool DisableBtn{
		get { return disableBtn; }
		set { disableBtn = value; }
	}

	public string Avatar{
		get { return avatar; }
		set { avatar = value; }
	}
	
	public int GiftId{
		get { return giftId; }
		set { giftId = value; }
	}
	
	public float GiftValue{
		get { return giftValue; }
		set { giftValue = value; }
	}

	public static FriendsGifting Parse(string jsonData){
		FriendsGifting res = null;

		if (jsonData == null){
			return res;
		}

		var data = JSON.Parse(jsonData);
		if (data != null && data.Count > 0){
			res = new FriendsGifting();
			if (data["id"] != null){
				res.Id = data["id"].Value;
			}

			if (data["name"] != null){
				res.Name = data["name"].Value;
			}

			if (data["disableBtn"] != null){
				res.DisableBtn = data["disableBtn"].AsBool;
			}

			if (data["avatar"] != null){
				res.Avatar = data["avatar"].Value;
			}
			
			if (data["giftId"] != null){
				res.GiftId = data["giftId"].AsInt;
			}
			
			if (data["giftValue"] != null){
				res.GiftValue = data["giftValue"].AsFloat;
			}
		}
		return res;
	}
}
