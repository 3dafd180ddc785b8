/*
 * Single-use object that shares a screenshot to Facebook through the Facebook Unity SDK.
 * Start_FacebookShare initializes the SDK if needed, or activates the app if already initialized.
 * OnFacebookShare logs in with read permissions when there is no usable access token, then the
 * screenshot coroutine posts a PNG of the screen to the user's photos. The object destroys itself
 * after init completes, after a failed or cancelled login, and after the upload callback, so each
 * share needs a fresh instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using GarsaVik;

/**
 * Attached to the empty object and handles the Facebook login and screenshot sharing
 * */
public class FacebookFunctionality : MonoBehaviour {

	private Texture2D lastResponseTexture ;
	/// <summary>
	/// Text summary of the last login or upload outcome; only written to the debug log.
	/// </summary>
	private string lastResponse = string.Empty;

	public void Start_FacebookShare()
	{
		// Init runs once per session; later calls only report app activation.
		if(FB.IsInitialized == false)
			FB.Init(OnInitComplete, OnHideUnity, null);
		else
			FB.ActivateApp();
	}
	

	// When we receive response for our FB.Init request ... 
	void OnInitComplete() 
	{ 
		if (Constants.DEBUG_LOG)
			PickitUtils.Log ("FB.Init completed: Is user logged in? " + FB.IsLoggedIn,300); 
		FB.ActivateApp();

		// Init completion ends this object's life, so a share started on this object after that
		// point has nothing to run on.
		Destroy (gameObject);
	} 
	
	// When FB HideUnity call back ... 
	void OnHideUnity(bool isGameShown) 
	{ 
		if (Constants.DEBUG_LOG)
			PickitUtils.Log ("Is game showing? " + isGameShown,300); 
	}


	public void OnFacebookShare() {
		// A missing token or one with an empty user id goes through login first; otherwise the
		// screenshot is taken right away.
		if (AccessToken.CurrentAccessToken == null || AccessToken.CurrentAccessToken.UserId == string.Empty) {
			List<string> permissions = new List<string> ();
			permissions.Add("public_profile");
			permissions.Add("email");
			permissions.Add("user_friends");

			FB.LogInWithReadPermissions(permissions, LoginCallback);
		}
		else
		{
			StartCoroutine (TakeScreenshot ());
			if (Constants.DEBUG_LOG)
				PickitUtils.Log ("direct share",300);
		}

		if (Constants.DEBUG_LOG)
			PickitUtils.Log ("FacebookShareFun pressed",300);
	}
	

	void LoginCallback(IResult result) {

		// An error or a cancelled login destroys the object immediately, so no screenshot is
		// taken.
		if (result.Error != null) {
			lastResponse = "Error Response:\n" + result.Error;
			DestroyImmediate(gameObject);
		}
		else if (!FB.IsLoggedIn) {
			lastResponse = "Login cancelled by Player";
			DestroyImmediate(gameObject);

		}
		else {
			lastResponse = "Login was successful!";
			StartCoroutine (TakeScreenshot ());
			if (Constants.DEBUG_LOG)
				PickitUtils.Log ("came from login",300);


		}
		}
	
	/// <summary>
	/// Upload callback: checks error, then cancellation, then raw result, in that order; a null
	/// result returns without destroying the object.
	/// </summary>
	protected void Callback(IResult result) {
		if (result == null) {
			lastResponse = "Null Response\n";
			return;
		}
		
		lastResponseTexture = null;
		
		
		// Some platforms return the empty string instead of null.
		if (!string.IsNullOrEmpty(result.Error)) {
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (result.Cancelled)
		{
			lastResponse = "Cancelled Response:\n" + result.RawResult;
		}
		else if (!string.IsNullOrEmpty(result.RawResult)) { 
			lastResponse = "Success Response:\n" + result.RawResult;
		}
		else {
			lastResponse = "Empty Response\n";
		}

		Destroy (gameObject);
		if (Constants.DEBUG_LOG)
			PickitUtils.Log ("share result\t" + lastResponse,300);
		
	}
	

	/**
	 * This function takes screenshot of the device and posts a text message along with the screenshot
	 * called after login callback function
	 * */
	private IEnumerator TakeScreenshot()
	{
		// Reading pixels before the frame has finished rendering would capture an incomplete
		// screen.
		yield return new WaitForEndOfFrame();
		
		//make a screenshot
		int width = Screen.width;
		int height = Screen.height;		
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();	
		byte[] screenshot = tex.EncodeToPNG();
		
		//share the updates
		var wwwForm = new WWWForm();
		// The PNG bytes go in the "image" field, and the localized share text goes in "message".
		wwwForm.AddBinaryData("image", screenshot, "garsaVikRingit.png");
		wwwForm.AddField("message", Localization.Get("RINGIT_FB_SHARE_MSG"));
		
		FB.API("me/photos", HttpMethod.POST, Callback, wwwForm);

	}


	/// <summary>
	/// Logs out only when the SDK is initialized and a user is logged in; otherwise nothing
	/// happens.
	/// </summary>
	public void FBLogOut()
	{
		if (FB.IsInitialized)
		{
			if(FB.IsLoggedIn)
				FB.LogOut();
		}
	}




}
