/*
 * Popup for inviting friends by email or SMS using a server-issued app link. INIT creates the
 * popup from the deep-link prefab, stores the request type, link type and user game id, shows a
 * status dialog and posts a request for the link. The response writes the invite URL and password
 * onto the DeepLink singleton, and failures show an alert whose action closes the popup. The email
 * and SMS buttons build a localized message for the request type, personalized when a stored user
 * name exists, then append the URL and any password and open it through Application.OpenURL. Both
 * buttons read the singleton, so they use whatever link was last stored there.
 */
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using ApplinkType = GarsaVik.Notifications.DeepLink.ApplinkType;
using AppLinkRequestType = GarsaVik.Notifications.DeepLink.AppLinkRequestType;
using UnityEngine;
using SimpleJSON;
using GarsaVik.HTTPService;

/** Mobile invite friends screen **/
public class Friends : GarsaVikSceneManager.PopupManager {

	public GameObject _TextSMS;
	private string mUserGameID;
	private ApplinkType mApplinktype;
	private AppLinkRequestType mRequestType;

	// Use this for initialization
	void Awake () {
	}

	/// <summary>
	/// The link request is sent before returning, so the caller gets the popup while the status
	/// dialog is still showing.
	/// </summary>
	public static GarsaVikSceneManager.PopupManager INIT(AppLinkRequestType requestType, GameObject UIParent, ApplinkType appLinkType = ApplinkType.invite, string userGameId = "")
	{
		
		// The deep-link prefab must carry a Friends component, or the next line throws.
		GameObject dialogInstance = NGUITools.AddChild (UIParent,GarsaVik.Notifications.DeepLink.pFriendsPrefab);
		Friends popUp = dialogInstance.GetComponent<Friends>();
		popUp.mApplinktype = appLinkType;
		popUp.mRequestType = requestType;
		popUp.mUserGameID = userGameId;
		StatusDialog.Show ();
		popUp.SendGetURLRequest(requestType, userGameId);
		
		return popUp;
		
	}

	public override void OnClickBackListener()
	{
		ClosePopup ();
	}

	private void SendGetURLRequest(AppLinkRequestType requestType, string userGameId = "")
	{
		// Request body: session token from PlayerPrefs "SESID", the request type's enum name, and
		// the user game id (empty by default).
		JSONNode jsonData = JSON.Parse ("{}");
		jsonData.Add("garsaVikToken",PlayerPrefs.GetString("SESID"));
		jsonData.Add("type",requestType.ToString());
		jsonData.Add("userGameId",userGameId);
		HTTPRequest request = new HTTPRequest ();
		request.requestMethod = HTTPRequestMethod.GET_APPLINK_URL;
		request.requestType = HTTPRequestType.POST;
		request.responseCB = new HTTPResponseDelegate (AppLinkURLResponse);
		request.jsonData = jsonData.ToString();
		HTTPManager.Instance.PostRequest (request, 50, true);

	}

	public void SendSmsListener(string result)
	{
		PickitUtils.Log(result,300);
	}

	private void AppLinkURLResponse(HTTPResponse response)
	{
		if(response != null)
		{
			switch (response.responseStatus)
			{
			case ResponseStatus.Success: //response came with success status
			{
				string svrResponse = response.responseData;
				// Both values are stored on the DeepLink singleton, not on this popup; an empty
				// URL shows an alert whose action closes the popup.
				GarsaVik.Notifications.DeepLink.Instance.mApplinkUrl= JSON.Parse(svrResponse)["inviteurl"].Value;
				GarsaVik.Notifications.DeepLink.Instance.mApplinkPwd= JSON.Parse(svrResponse)["pwd"].Value;
				if(string.IsNullOrEmpty(GarsaVik.Notifications.DeepLink.Instance.mApplinkUrl))
				{
					AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERR_HTTP_SERVER_UNABLE_TO_REACH"));
					alertInfo.actionCB = AppLinkErrorHandler;
					AlertDialog.Create(alertInfo);
				}
				StatusDialog.Hide();
				break;
			}
				
			// Fail and ServerError are handled the same way: the close action is attached only
			// when alert info exists, then the alert is created.
			case ResponseStatus.Fail:
			{
				if(response.alertinfo != null)
				{
					response.alertinfo.actionCB = AppLinkErrorHandler;
				}
				AlertDialog.Create(response.alertinfo);
				break;
			}
				
			case ResponseStatus.ServerError:
			{
				if(response.alertinfo != null)
				{
					response.alertinfo.actionCB = AppLinkErrorHandler;
				}
				AlertDialog.Create(response.alertinfo);
				break;
			}
				
			// Other statuses are only logged, and the popup stays open without a link.
			default:
				PickitUtils.Log("failed : "+response.httpErrorText,300);
				break;
			}
			// Every non-null response hides the status dialog; a null response leaves it showing.
			StatusDialog.Hide();
		}
		
	}

	private void AppLinkErrorHandler(AlertDialogInfo alertInfo)
	{
		ClosePopup ();
	}

	/// <summary>
	/// Builds a mailto-style URL from a subject and body chosen by mRequestType and opens it with
	/// the platform handler.
	/// </summary>
	public void OnClickEmail()
	{
		string mailbody = null;
		string subject = null;


		switch (mRequestType) 
		{
		case AppLinkRequestType.GAMEJOIN:
			subject = PickitUtils.SetAppName (Localization.Get ("GAMEJOIN_MAIL_SUBJECT"));
			// With a stored user name under "UN", the personalized body is used; otherwise the
			// default variant is used.
			if (PlayerPrefs.HasKey ("UN")) {
				mailbody = Localization.Get ("GAMEJOIN_MAIL_BODY");
				mailbody = PickitUtils.SetUserName (mailbody, PlayerPrefs.GetString ("UN"));
			} else {
				mailbody = Localization.Get ("GAMEJOIN_MAIL_BODY_DEF");
			}
			mailbody = PickitUtils.SetAppName (mailbody);
			break;
		case AppLinkRequestType.INSTALLAPP:
			subject = PickitUtils.SetAppName (Localization.Get ("APP_INSTALL_MAIL_SUBJECT"));
			mailbody = PickitUtils.SetAppName (Localization.Get ("APP_INSTALL_MAIL_BODY"));
			break;
		case AppLinkRequestType.SBINVITE:
			subject = PickitUtils.SetAppName (Localization.Get ("SIDEBET_MAIL_SUBJECT"));
			if (PlayerPrefs.HasKey ("UN")) {

				mailbody = Localization.Get ("SIDEBET_MAIL_BODY");
				mailbody = PickitUtils.SetUserName (mailbody, PlayerPrefs.GetString ("UN"));
			} else {
				mailbody = Localization.Get ("SIDEBET_MAIL_BODY_DEF");
			}
			mailbody = PickitUtils.SetAppName (mailbody);
			break;
		default:
			break;
		}
		string url = GarsaVik.Notifications.DeepLink.Instance.mApplinkUrl;
		string pass = GarsaVik.Notifications.DeepLink.Instance.mApplinkPwd;
		// The URL goes on its own line, and the password block is added only when a non-empty
		// password was returned.
		mailbody= mailbody + "\n" + url;
		
		if (pass != null && pass.Length > 0) {
			mailbody = mailbody + "\n\n" + Localization.Get ("COMMON_LABEL_PASSWORD") 
								+ ":\n" + pass;
		}
		
		string mailTemplate = PickitUtils.FormEmailTemplate(null, subject, mailbody);
		Application.OpenURL(mailTemplate);
		
	}

	/// <summary>
	/// Same steps as OnClickEmail but with SMS texts and no subject; the result is passed to
	/// FormSMSTemplate with a null recipient.
	/// </summary>
	public void OnClickSMS()
	{
		string smsBody = null;
		switch (mRequestType) 
		{
			case AppLinkRequestType.GAMEJOIN:
				if (PlayerPrefs.HasKey ("UN")) {
					smsBody = Localization.Get ("GAMEJOIN_SMS_BODY");
					smsBody = PickitUtils.SetUserName (smsBody, PlayerPrefs.GetString ("UN"));
				} else {
					smsBody = Localization.Get ("GAMEJOIN_SMS_BODY_DEF");
				}
				smsBody = PickitUtils.SetAppName (smsBody);
				break;
			case AppLinkRequestType.INSTALLAPP:
				smsBody = PickitUtils.SetAppName (Localization.Get ("APP_INSTALL_SMS_BODY"));
				break;
			case AppLinkRequestType.SBINVITE:
				if (PlayerPrefs.HasKey ("UN")) {
					smsBody = Localization.Get ("SIDEBET_SMS_BODY");
					smsBody = PickitUtils.SetUserName (smsBody, PlayerPrefs.GetString ("UN"));
				} else {
					smsBody = Localization.Get ("SIDEBET_SMS_BODY_DEF");
				}
				smsBody = PickitUtils.SetAppName (smsBody);
				break;
			default:
				break;
		}
		string url = GarsaVik.Notifications.DeepLink.Instance.mApplinkUrl;
		string pass = GarsaVik.Notifications.DeepLink.Instance.mApplinkPwd;
		smsBody= smsBody + "\n" + url;

		if (pass != null && pass.Length > 0) {
			smsBody = smsBody + "\n\n" + Localization.Get ("COMMON_LABEL_PASSWORD") + ":\n" + pass;
		}
				
		JSONNode message = JSONNode.Parse ("{}");
		message.Add ("MSG", smsBody);
		string smsTemplate = PickitUtils.FormSMSTemplate (null, smsBody);
		Application.OpenURL (smsTemplate);
	}
}
