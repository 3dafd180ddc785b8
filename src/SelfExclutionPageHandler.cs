/*
 * Runs the self-exclusion page: the player picks a number of days, weeks or months from three
 * drop-down menus and submits it to the server, which answers with fresh login data. The chosen
 * period is kept in pSelectedDate, whose setter also enables or disables the submit button. The
 * drop-down callbacks keep at most one menu's choice alive. A successful reply stores the
 * exclusion in PlayerPrefs through SelfExclusionData and locks the menus, and later calls to Show
 * read that stored state instead of offering the menus.
 */
using UnityEngine;
using System;
using GarsaVik;
using GarsaVik.HTTPService;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using SFSAbstract;
using GarsaVik.Asset;

public class SelfExclutionPageHandler : MonoBehaviour,IDropDownListner {


	
	public GameObject _SelfExclutionPageGO;
	public UIButton _SubmitButton;

	public UILabel _SEText;

	public DropDownMenu _MonthMenu;
	public int _NoOfMonths;

	public DropDownMenu _WeeksMenu;
	public int _NoOfWeeks;

	public DropDownMenu _DaysMenu;
	public int _NoOfDays;

	/// <summary>
	/// Null means nothing is chosen; setting the property to null also disables the submit button.
	/// </summary>
	private DateItem mSelectedDate;
	private DateItem pSelectedDate { 
		get {
			return mSelectedDate;
		}
		set {
			mSelectedDate = value;
			if (_SubmitButton != null) {
				_SubmitButton.isEnabled = (value == null ? false : true);
			}
		}
	}

	public void Show() {
		_SelfExclutionPageGO.SetActive (true);
		// An exclusion already saved on the device locks the page and shows its end date.
		if (SelfExclusionData.IsSelfExclusionActive) {
			SetSEActiveFlag (SelfExclusionData.LoadFromPrefs ());
		} else {
			pSelectedDate = null;
			_SEText.text = Localization.Get ("SELF_EXCLUSUIN_BRIEF");
			// Each menu is built once with entries 1 to its count, each tagged with its date type,
			// so _NoOfWeeks 4 gives entries 1 to 4; later openings only reset the menus.
			if (!_MonthMenu.IsInit) {
				System.Collections.Generic.List<object[]> monthList = new System.Collections.Generic.List<object[]> ();
				for (int iter = 1; iter <= _NoOfMonths; iter++) {
					monthList.Add (new object[] {
						iter.ToString (),
						DateValueType.MONTH
					});
				}
				_MonthMenu.SetDropDownList (monthList, this, 3);
			} else {
				_MonthMenu.Reset ();
			}

			if (!_WeeksMenu.IsInit) {
				System.Collections.Generic.List<object[]> weekList = new System.Collections.Generic.List<object[]> ();
				for (int iter = 1; iter <= _NoOfWeeks; iter++) {
					weekList.Add (new object[] {
						iter.ToString (),
						DateValueType.WEEK
					});
				}
				_WeeksMenu.SetDropDownList (weekList, this, 2);
			} else {
				_WeeksMenu.Reset ();
			}

			if (!_DaysMenu.IsInit) {
				System.Collections.Generic.List<object[]> dayList = new System.Collections.Generic.List<object[]> ();
				for (int iter = 1; iter <= _NoOfDays; iter++) {
					dayList.Add (new object[] {
						iter.ToString (),
						DateValueType.DAY
					});
				}
				_DaysMenu.SetDropDownList (dayList, this, 1);
			} else {
				_DaysMenu.Reset ();
			}
		}
	}

	public void Hide() {
		_SelfExclutionPageGO.SetActive (false);
		pSelectedDate = null;
	}

	public void OnClickSubmit() {
		if (pSelectedDate != null) {
			SendSelfExclutionRequest (pSelectedDate.Type, pSelectedDate.Value);
		}
	}
	public void OnClickHelp_Support(){
		string recipient ="support@helpdesk.example";
		string suburl   = PickitUtils.FormEmailTemplate (recipient, null, null);
		Application.OpenURL (suburl);
	}
	private void SendSelfExclutionRequest(DateValueType type, string value) {
		StatusDialog.Show (null, null);
		// The request body carries the session token, the period type name and the chosen number
		// as text, e.g. se WEEK and val 2.
		SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse ("{}");
		node.Add ("garsaVikToken", PlayerPrefs.GetString ("SESID"));
		node.Add ("se", type.ToString ());
		node.Add ("val", value);
		HTTPRequest request = new HTTPRequest ();
		request.jsonData = node.ToString ();
		request.requestMethod = HTTPRequestMethod.SELF_EXCLUDE;
		request.requestType = HTTPRequestType.POST;
		request.responseCB = SelfExclutionResponseHandler;
		HTTPManager.Instance.PostRequest (request, 50, true);
	}

	private void SelfExclutionResponseHandler (HTTPResponse httpResponse)
	{
		ResponseStatus status = httpResponse.responseStatus;
		switch (status) {
		case ResponseStatus.Success:
			if (!string.IsNullOrEmpty (httpResponse.responseData)) {
				AutheticationResponse authResponse = AutheticationResponse.ToJson (httpResponse.responseData);
				// The reply is treated as login data and accepted only when it has a session
				// token, a lobby IP and a non-zero port.
				if (authResponse != null && !string.IsNullOrEmpty (authResponse.SessionInfo.GarsaVikToken)
					&& authResponse.SessionInfo.GarsaVikToken.Length > 0 && !string.IsNullOrEmpty (authResponse.LobbyConnect.IP)
					&& authResponse.LobbyConnect.IP.Length > 0 && authResponse.LobbyConnect.Port != 0) {
					// Session expiry is stored as the tick count of the current time plus
					// Constants.ExpireInHours.
					PlayerPrefs.SetString ("EXPIRYTIME", DateTime.Now.AddHours(Constants.ExpireInHours).Ticks.ToString ());
					UserProperty.UDID_EXTERNAL = authResponse.UserInfo.ExternalUuid;
					// The exclusion is saved and shown only when the reply carries a parseable end
					// time.
					if (authResponse.SelfExclusionData != null && authResponse.SelfExclusionData.EndTime != default(DateTime)) {
						authResponse.SelfExclusionData.SaveToPrefs();
						SetSEActiveFlag(authResponse.SelfExclusionData);
					}
					// When the reconnect starts, the method returns with the status dialog still
					// shown, and SFSResponseListner hides it on a successful Login.
					if (SFSManager.RequestHandler.ReConnect (authResponse.LobbyConnect.IP, authResponse.LobbyConnect.Port, true, true))
						return;
					break;
				} else if (!string.IsNullOrEmpty (authResponse.SessionInfo.UserAccess.ErrorMsg)) {
					AlertDialogAction pAction = new AlertDialogAction (AlertButton.OK, "LOGIN");
					AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertWithActions (
						(authResponse.SessionInfo.UserAccess.ErrorMsg), new System.Collections.Generic.List<AlertDialogAction> (new AlertDialogAction[] { pAction }), GarsaVikNetworkManager.AlertDialogActionListener);
					AlertDialog.Create (info);
					break;
				}
			}
			// Any other success reply, including an empty body, is reported as an invalid
			// response.
			AlertDialog.Create (AlertDialogInfo.GetSimpleAlertDialog (Localization.Get("ERROR_INVALID_RESPONSE"), null));
			break;
		default:
			// Non-success replies show the alert that came with the response, if any, routed to
			// the shared alert action listener.
			if (httpResponse.alertinfo != null) {
				httpResponse.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
				AlertDialog.Create (httpResponse.alertinfo);
			}
			break;
		}
		StatusDialog.Hide ();
	}

	private void SetSEActiveFlag(SelfExclusionData data) {
		pSelectedDate = null;
		_WeeksMenu.Disable ();
		_MonthMenu.Disable ();
		_DaysMenu.Disable ();
		// Without a valid end time the menus are still disabled, but the text is left unchanged.
		if (data.EndTime != default(DateTime)) {
			_SEText.text = Localization.Get ("SELF_EXCLUSUIN_STRING") + data.EndTime.ToShortDateString ();
		}
	}

	#region IDropDownListner implementation
	public void OnDropDownSelected (string selectedLabel, params object[] selectedData)
	{
		// Only a two-value selection is taken: the first value is read as the date type and the
		// second as the item id, and the label becomes the value sent on submit.
		if(selectedData.Length == 2){
			pSelectedDate = new DateItem();
			if(selectedData[0] is DateValueType){
				pSelectedDate.Type = (DateValueType)(int)selectedData[0];
				switch(pSelectedDate.Type){
				case DateValueType.DAY:
					_DaysMenu.NotifyAllItems(false);
					break;
				case DateValueType.MONTH:
					_MonthMenu.NotifyAllItems(false);
					break;
				case DateValueType.WEEK:
					_WeeksMenu.NotifyAllItems(false);
					break;
				}
			}
			if(selectedData[1] is int){
				pSelectedDate.ItemId = (int)selectedData[1];
			}
			if(!string.IsNullOrEmpty(selectedLabel)){
				pSelectedDate.Value = selectedLabel;
			}
		}
	}

	public void OnDropDownOpen (int id)
	{
		// The id is read as a DateValueType naming the menu being opened, and the other two menus
		// are reset so only one can hold a choice.
		switch ((DateValueType)id) {
		case DateValueType.DAY:
			_MonthMenu.Reset ();
			_WeeksMenu.Reset ();
			break;
		case DateValueType.MONTH:
			_DaysMenu.Reset ();
			_WeeksMenu.Reset ();
			break;
		case DateValueType.WEEK:
			_MonthMenu.Reset ();
			_DaysMenu.Reset ();
			break;
		}
		// A choice made in a different menu is dropped when this one opens, and
		// NotifyAllItems(false) is sent to that menu.
		if (mSelectedDate != null && (int)mSelectedDate.Type!=id) {
			switch (mSelectedDate.Type) {
			case DateValueType.DAY:
				_DaysMenu.NotifyAllItems (false);
				break;
			case DateValueType.MONTH:
				_MonthMenu.NotifyAllItems (false);
				break;
			case DateValueType.WEEK:
				_WeeksMenu.NotifyAllItems (false);
				break;
			}
			mSelectedDate = null;
		}
	}

	public void OnDropDownClose (int id)
	{
		switch ((DateValueType)id) {
		case DateValueType.DAY:
			break;
		case DateValueType.MONTH:
			break;
		case DateValueType.WEEK:
			break;
		}
	}

	#endregion

	public void SFSResponseListner (ResponseStatus status, SFSResponseType type, string cmd="Null", object data=null, string errorMsg="Null")
	{
		switch (type) {
		case SFSResponseType.Login:
			if (status == ResponseStatus.Success) {
				StatusDialog.Hide ();
			}
			break;
		}
	}

	public class DateItem{
		public DateValueType Type;
		public string Value;
		public int ItemId;
	}

}

/// <summary>
/// Holds a self-exclusion period as raw strings read from a login reply's JSON or from PlayerPrefs,
/// and turns them into a type and local times only when first asked.
/// </summary>
public class SelfExclusionData{
	private DateValueType? mType;
	private DateTime mStartTime;
	private DateTime mEndTime;

	private string mTypeString;
	private string mStartTimeString;
	private string mEndTimeString;

	/// <summary>
	/// Fields may sit at the top level or inside an spref object; missing keys leave the strings
	/// null.
	/// </summary>
	public SelfExclusionData(string jsonData){
		SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
		if(node["spref"] != null){
			node = SimpleJSON.JSONNode.Parse (node["spref"].ToString());
		}
		if(node["se"] != null){
			mTypeString = (string)node["se"];
		}
		if(node["seSt"] != null){
			mStartTimeString = (string)node["seSt"];
		}
		if(node["seEnd"] != null){
			mEndTimeString = (string)node["seEnd"];
		}
	}

	private SelfExclusionData(){
	}

	public DateValueType Type{
		get{
			// Parsed once and cached: DAY and WEEK match by enum name and any other non-empty text
			// becomes MONTH, e.g. YEAR gives MONTH; empty text also yields MONTH.
			if (!mType.HasValue && !string.IsNullOrEmpty(mTypeString)) {
				if(DateValueType.DAY.ToString().Equals(mTypeString)){
					mType = DateValueType.DAY;
				} else if(DateValueType.WEEK.ToString().Equals(mTypeString)){
					mType = DateValueType.WEEK;
				} else {
					mType = DateValueType.MONTH;
				}
			}
			return (mType.HasValue ? mType.Value : DateValueType.MONTH);
		}
	}
	public DateTime StartTime{
		get{
			long tempTime;
			// The string is read as a long UTC value and converted to local time; text that does
			// not parse leaves default(DateTime), and parsing is tried again on each read.
			if (mStartTime == default(DateTime) && !string.IsNullOrEmpty(mStartTimeString) && long.TryParse (mStartTimeString, out tempTime)) { 
				mStartTime = PickitUtils.ConvertUTCToLocalTime (tempTime);
			}
			return mStartTime;
		}
	}
	public DateTime EndTime{get{
			long tempTime;
			if (mEndTime == default(DateTime) && !string.IsNullOrEmpty(mEndTimeString) && long.TryParse (mEndTimeString, out tempTime)) { 
				mEndTime = PickitUtils.ConvertUTCToLocalTime (tempTime);
			}
			return mEndTime;
		}	}

	/// <summary>
	/// Only the presence of the saved end time counts; the time itself is not compared with the
	/// current time.
	/// </summary>
	public static bool IsSelfExclusionActive{ 
		get{
			return PlayerPrefs.HasKey ("Se_End");
		}
	}

	public void SaveToPrefs() {
		// Empty strings are not written, so keys from an earlier save keep their values.
		if (!string.IsNullOrEmpty (mTypeString)) {
			PlayerPrefs.SetString ("Se_Type", mTypeString);
		}
		if (!string.IsNullOrEmpty (mStartTimeString)) {
			PlayerPrefs.SetString ("Se_Start", mStartTimeString);
		}
		if (!string.IsNullOrEmpty (mEndTimeString)) {
			PlayerPrefs.SetString ("Se_End", mEndTimeString);
		}
	}

	/// <summary>
	/// Keys that were never saved come back as empty strings, so Type is MONTH and both times are
	/// default.
	/// </summary>
	public static SelfExclusionData LoadFromPrefs() {
		SelfExclusionData data = new SelfExclusionData ();
		data.mTypeString = PlayerPrefs.GetString ("Se_Type", string.Empty);
		data.mStartTimeString = PlayerPrefs.GetString ("Se_Start", string.Empty);
		data.mEndTimeString = PlayerPrefs.GetString ("Se_End", string.Empty);
		return data;
	}
}
