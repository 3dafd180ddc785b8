/*
 * Places the active chat input field at the top edge of the on-screen keyboard. Awake publishes a
 * static instance. Start picks the input field from the chat page status, records its start
 * position and takes the NGUI camera from the shared chat state. The coroutine reads the Android
 * view's visible display frame to measure the keyboard height. It then builds a screen rectangle
 * just above the keyboard, and CommonRectKeyboard turns that rectangle into a world position and
 * overlays the field there.
 */
using UnityEngine;
using System.Collections;

public class ChatInPutKeyBoard : MonoBehaviour 
{
	public static ChatInPutKeyBoard instance;
	Camera myNGUICamera;
	public GameObject[] listInputField = new GameObject[2];
	GameObject moveInputField;
	public GameObject emotionParentGo;

	private Rect keyboardPosRect;
	private Rect mKeyBoardRect;
	private Vector3 startPosGo;
	float keyBoardHeight;
	int accessonceKBHeight;
	TouchScreenKeyboard keyboard;
	
	void Awake(){
		instance = this;
	}
	/// <summary>
	/// CommonAssignInput must run first, because startPosGo is read from moveInputField.
	/// </summary>
	void Start () 
	{
		CommonAssignInput();
		startPosGo = moveInputField.transform.localPosition;
		myNGUICamera = Chat_StoringJoinUserValues.Instance.chatfun.myNGUICamera;
	}

	/// <summary>
	/// Uses slot 0 when chatPageStatus is 0 and slot 1 otherwise. A null slot leaves moveInputField
	/// as it was.
	/// </summary>
	void CommonAssignInput(){
		if(Chat_StoringJoinUserValues.Instance.chatfun.chatPageStatus == 0){
			if(listInputField[0] != null){
				moveInputField = listInputField[0];
			}
		}
		else{
			if(listInputField[1] != null){
				moveInputField = listInputField[1];
			}
		}
	}

	public void OnSelect(){
		if(gameObject.activeInHierarchy){
		}
		else{
			if(keyboard != null){
				keyboard.active = false;
			}
		}
		// Selecting the input also hides the emoticon panel if it is open.
		if(emotionParentGo != null && emotionParentGo.activeSelf){
			emotionParentGo.SetActive(false);
		}
	}

	IEnumerator waittotest(float wait){
	yield return new WaitForSeconds(wait);

		using (AndroidJavaClass UnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject View = UnityClass.GetStatic<AndroidJavaObject>("currentActivity").Get<AndroidJavaObject>("mUnityPlayer").Call<AndroidJavaObject>("getView");
			using (AndroidJavaObject Rct = new AndroidJavaObject("android.graphics.Rect"))
			{
				View.Call("getWindowVisibleDisplayFrame", Rct);
				// The keyboard height is the screen height minus the visible frame height. For
				// example, 1920 - 1100 gives 820 pixels.
				keyBoardHeight = Screen.height - Rct.Call<int>("height");
			}
		}
		yield return new WaitForSeconds(0.01f);
		// After a further short wait, a hidden keyboard resets the height to 0, so the field is
		// placed at the screen bottom.
		if(!TouchScreenKeyboard.visible){
			keyBoardHeight = 0;
		}
		// A band 200 pixels tall whose bottom edge is the keyboard's top, measured from the screen
		// top.
		mKeyBoardRect = new Rect(0,  Screen.height - 200 - keyBoardHeight, Screen.width, 200);
		CommonRectKeyboard();
	}

	void CommonRectKeyboard(){
	
		CommonAssignInput();

		Vector3 kbAreaCenterPos = mKeyBoardRect.center;
		// The center plus half the height gives the band's bottom edge, and flipping converts it
		// to bottom-origin screen space. With Screen.height 1920 and a keyboard of 820: y = 900,
		// center = 1000, +100 = 1100, flipped = 820, which is the keyboard top.
		kbAreaCenterPos.y = kbAreaCenterPos.y + mKeyBoardRect.height / 2f;
		kbAreaCenterPos.y = Screen.height - kbAreaCenterPos.y;
		kbAreaCenterPos.z = 0;
		kbAreaCenterPos = myNGUICamera.ScreenToWorldPoint(kbAreaCenterPos);
		NGUIMath.OverlayPosition(moveInputField.transform, kbAreaCenterPos, myNGUICamera, myNGUICamera);


	}
}
