/*
 * Defines data carriers for an in-game menu request and a server menu response, a fixed set of
 * menu identifier strings, and several NGUI-based components. DropDownMenu builds list entries
 * from rows of object arrays, either through a pagination handler or as children of a UITable. It
 * acts as the listener its DateItem entries report clicks to, then forwards the choice to an
 * outside listener. InputValidator checks email, username and password input and writes errors or
 * colors to labels found by tag. GarsavikLogoHandler shows the logo for the current icon set, and
 * CountDownTimer either prints a formatted date or runs a once-per-second countdown that calls a
 * listener when it ends.
 */
using GarsaVik;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InGameMenuRequest
{
	public string userGameId;
	public string garsaVikToken;

	/// <summary>
	/// Arguments come token first, then game id, the reverse of the field declaration order, so
	/// callers must keep that order.
	/// </summary>
	public InGameMenuRequest(string aiProToken, string aUsergameId)
	{
		garsaVikToken = aiProToken;
		userGameId = aUsergameId;
	}
}

/// <summary>
/// Immutable after construction apart from the public mKeyLineColor field; colors and the enable
/// flag are kept as raw strings and are not parsed here.
/// </summary>
public class HamburgerMenuItem
{
	private string mDispName;
	private string mSpriteName;
	private string mSpriteColor;
	public string mKeyLineColor;
	private int    mID;
	private string mEnable;

	public HamburgerMenuItem(string aDispName, string aLocalDisplayName,  string aSpriteName, string aSpriteColor,  string aKeyLineColor, int aID, string aEnable)
	{
		// Precedence: a non-empty aDispName wins; otherwise aLocalDisplayName is used as a
		// localization key; if both are empty, mDispName stays null. For example ("", "MENU_HOME",
		// ...) shows the localized text for MENU_HOME.
		if (string.IsNullOrEmpty (aDispName)) 
		{
			if (!string.IsNullOrEmpty (aLocalDisplayName)) 
			{
				mDispName = Localization.Get (aLocalDisplayName);
			}
		} 
		else 
		{
			mDispName = aDispName;
		}
		mSpriteName = aSpriteName;
        mSpriteColor    = aSpriteColor;
		mKeyLineColor   = aKeyLineColor;
		mID             = aID;
		mEnable         = aEnable;
	}

	public string DisplayName
    {
        get { return mDispName; }
    }

    public string SpriteName
    {
        get { return mSpriteName; }
    }

	public string SpriteColor
	{
		get { return mSpriteColor; }
	}

	public int ID
	{
		get { return mID; }
	}
		
    /// <summary>
    /// Returns the string exactly as passed in; interpreting it is left to the caller.
    /// </summary>
    public string IsEnable
    {
        get { return mEnable; }
    }

}

/// <summary>
/// Root of the menu payload: a list of parent entries, each holding its own list of child items.
/// Menu returns the same list instance, so changes made through it affect this object.
/// </summary>
[System.Serializable]
public class MenuResponse
{
	public List<MenuItemParentResponse> menu;

	public MenuResponse(){}

	public List<MenuItemParentResponse> Menu
	{
		get { return this.menu;}
	}
}

/// <summary>
/// The lower-case public fields hold the data; the properties only wrap them. Status is read-only
/// here but writable on MenuItemResponse.
/// </summary>
[System.Serializable]
public class MenuItemParentResponse
{
	public string id;
	public string name;
	public string sts;
	public bool   value;
	public List<MenuItemResponse> items;
	public MenuItemParentResponse () {}

	public bool Value
	{
		get { return this.value; }
		set { this.value = value;}
	}

	public string ID
    {
        get { return this.id; }
        set { this.id = value;}
    }

    public string DisplayName
    {
        get { return this.name; }
        set { this.name = value;}
    }

    public string Status
    {
        get { return this.sts; }
    }

	/// <summary>
	/// Returns the field as is; it is null until something assigns it.
	/// </summary>
	public List<MenuItemResponse> Items
	{
		get { return items;}
	}
}

[System.Serializable]
public class MenuItemResponse
{
	public string id;
	public string name;
	public string sts;
	public bool   value;
    public MenuItemResponse () {}

	public bool Value
	{
		get { return this.value; }
		set { this.value = value ;}
	}
			
	public string ID
    {
        get { return id; }
        set { this.id = value;}
    }

    public string DisplayName
    {
        get { return name; }
        set { this.name = value;}
    }

    public string Status
    {
        get { return sts; }
        set { this.sts = value; }
    }
}

/// <summary>
/// Fixed identifier strings, so callers refer to names instead of literals; being const, their
/// values are compiled into every referencing assembly.
/// </summary>
public class MenuItemIds
{
	public const string GameSelect		= "gs";
	public const string MyGames			= "actvgms";
	public const string PickHistory		= "mybts";
	public const string PropPicks	    = "prppks";
	public const string GameRecap		= "grcap";
	public const string InviteFriends	= "invfrds";
	public const string Profile			= "prfle";
	public const string HowToPlay		= "htp";
	public const string Settings		= "stngs";
	public const string GameInfo		= "ginfo";
	public const string PlayNow			= "plynow";
	public const string EnterTournament	= "etrtrnt";
	public const string ActiveTournament	= "atvtrnt";
	public const string CurTournament		= "cunttrnt";
	public const string Addfunds	      = "adfunds";
	public const string SideBetMarket  	= "sbm";
	public const string ActivePicks   	= "apks";
	public const string BuyChips   	    = "bychps";
	public const string Friends 		= "frnds";
	public const string GameRules   	= "grule";
	public const string HelpAndSupportEmail  	= "hlpsrtel";
	public const string HelpAndSupport 	 	 	= "hlpsrt";
	public const string GameHistory  	= "psttrnt";
	public const string MyAccount    	= "myaccnt";
	public const string DemoGamePlay 	= "dmogp";
	public const string WithdrawGame 	= "wthdrw";
	public const string Sports   	= "sprts";
	public const string SelectSport   	= "ssprts";
	public const string SelectLeague   	= "slegue";
	public const string Exit   	= "exit";
	public const string SelectTournament   	= "strnt";
	public const string BonusPicks   	= "bpicks";
	public const string Support   	    = "support";
	public const string Sound   	    = "sound";
	public const string Notification   	= "pushnotif";
    public const string Logout = "logout";
}

/// <summary>
/// One dropdown row: shows a single uppercase label and reports clicks to the IDropDownListner it
/// was given.
/// </summary>
public class DateItem : GarsaVik.Asset.AssetParser, IDropDownItemListner
{
	public GarsaVik.Asset.CustomLabel _ItemText;
	public UITweener _Highlight;

	#region Properties

	private int mItemId;

	public int ItemId
	{
		get { return mItemId; }
		set { mItemId = value; }
	}
	#endregion

	/// <summary>
	/// Filled by SetAsset; OnClickItem sends mData and mType back through mHandler.
	/// </summary>
	private IDropDownListner mHandler;
	private DateValueType mType;
	private string mData;

    public override void SetAsset<T>(T target, params object[] dataList)
    {
		// Reversing the highlight first makes a reused row start unhighlighted.
		if (_Highlight != null) 
		{
            _Highlight.PlayReverse();
		}

		// Table layout: DropDownMenu passes itself as target and the raw row, so dataList is
		// [label, DateValueType].
		if (target is IDropDownListner) 
		{
			mHandler = target as IDropDownListner;
			if (dataList[0] is string)
			{
				mData = dataList[0] as string;
			}

			if (dataList[1] is DateValueType)
				mType = (DateValueType)dataList[1];
		} 
		else if (dataList[0] is IDropDownListner)
		{
			// Pagination layout: DropDownMenu.Init puts the listener in slot 0, shifting the row
			// by one, so dataList is [listener, label, DateValueType].
			mHandler = dataList[0] as IDropDownListner;

			if (dataList[1] is string)
			{
				mData = dataList[1] as string;
			}

			if (dataList[2] is DateValueType)
				mType = (DateValueType)dataList[2];

		}
		// If neither layout matched, mData keeps its earlier value; the label is refilled only
		// when that text is non-empty.
		if (!string.IsNullOrEmpty (mData)) 
		{
			FillCustomLabel (_ItemText, mData, GarsaVik.Asset.LabelCasing.Upper);
		}
	}

	/// <summary>
	/// Left empty; this row takes all its state from SetAsset.
	/// </summary>
	public override void SetData(UnityEngine.MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}

	public override void Reset()
	{
	}

	public override void DeInit()
	{
	}

	/// <summary>
	/// Sends the label plus [type, ItemId] to the handler; in DropDownMenu's setup the handler is
	/// the menu itself, which updates its label, closes and forwards. DropDownMenu assigns ItemId
	/// only in the table path.
	/// </summary>
	public void OnClickItem()
	{
		if(mHandler != null)
		{
			mHandler.OnDropDownSelected(mData, new object[] { mType, ItemId });
		}

		if (_Highlight != null) 
		{
            _Highlight.PlayForward();
		}
	}

	/// <summary>
	/// Any non-null data un-highlights the row; id and contents are ignored, so NotifyAllItems with
	/// any argument clears every highlight.
	/// </summary>
	public void NotifyItem(int id, object[] data)
	{
		if (data != null) 
		{
			if (_Highlight != null) 
			{
				_Highlight.PlayReverse();
			}
		}
	}


}

/// <summary>
/// Toggles a panel of rows built from mDataList. Rows report selections to this menu, which shows
/// the chosen label, closes, and passes the selection to the outside listener given to
/// SetDropDownList.
/// </summary>
public class DropDownMenu : MonoBehaviour, IDropDownListner
{
	public bool _IsDropDownActive;
	public GameObject _DropDownPanelGO;
	public UIButton _DropDownButton;
	public UITweener _ButtonTween;
	public GameObject _ListItemPrefab;
	public UILabel _SelectedValueTxt;
	public string _DefaultValue;
	public UITable _DropDownTable;
	public GarsaVik.Pagination.PaginationHandler _PaginationHandler;
	public bool mAllowPagination = true;
	private bool mIsInitiated = false;

	#region Properties

	[HideInInspector]
	public bool IsInit
	{
		get { return mIsInitiated; }
	}


	#endregion

	#region Variables

	/// <summary>
	/// Each row is an object[] handed to the row prefab's AssetParser.
	/// </summary>
	private List<object[]> mDataList;
	private IDropDownListner mDropDownListner;
	/// <summary>
	/// Set to this in Awake, so rows report here before anything reaches mDropDownListner.
	/// </summary>
	private IDropDownListner mLocalDropDownListner;
	private int mMenuId;
	/// <summary>
	/// Filled only by the table path, keyed by 0-based row position; NotifyItemAt and
	/// NotifyAllItems reach nothing when pagination is used.
	/// </summary>
	private Dictionary<int,IDropDownItemListner> mItemListners;

	void Awake()
	{
		mLocalDropDownListner = this;
	}

	#endregion

	#region MonoBehaviour Methods

	/// <summary>
	/// Start puts the menu into its default text and closed state.
	/// </summary>
	void Start()
	{
		Reset ();
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// A null listener keeps the previous one. Init runs immediately; if this is called before
	/// Awake, mLocalDropDownListner is still null and the pagination path puts the outside listener
	/// in slot 0 instead.
	/// </summary>
	public void SetDropDownList(List<object[]> dataList, IDropDownListner listner,int id = -1)
	{
		mDataList = dataList;
		mMenuId = id;
		if (listner != null)
			mDropDownListner = listner;
		Init();
	}

	/// <summary>
	/// Acts as a toggle: the first click opens and notifies OnDropDownOpen, the next closes and
	/// notifies OnDropDownClose. Nothing happens without a panel.
	/// </summary>
	public void OnClickDropDownButton()
	{
		if (_DropDownPanelGO != null) {
			if (!_IsDropDownActive) {

				// Lazy build: with no data list Init does nothing and the flag stays false, so the
				// next open tries again.
				if (!mIsInitiated) {
					Init ();
				}
				_DropDownPanelGO.SetActive (true);
				if (_ButtonTween != null) {
					_ButtonTween.PlayForward ();
				}
				if (mDropDownListner != null) {
					mDropDownListner.OnDropDownOpen (mMenuId);
				}
				_IsDropDownActive = true;
			} else {
				CloseDropDown ();
				if (mDropDownListner != null) {
					mDropDownListner.OnDropDownClose (mMenuId);
				}
			}
		}
	}

	public void Reset()
	{
		if (_SelectedValueTxt != null) {
			_SelectedValueTxt.text = _DefaultValue;
		}

		CloseDropDown ();
	}

	public void Disable()
	{
		if (_DropDownButton != null) {
			_DropDownButton.isEnabled = false;
		}
	}

	public void Enable()
	{
		if (_DropDownButton != null) {
			_DropDownButton.isEnabled = true;
		}
	}

	public void NotifyItemAt(int id, params object[] datas)
	{
		if(mItemListners != null)
		{
			IDropDownItemListner listner = null;
			if(mItemListners.TryGetValue(id, out listner))
			{
				if(listner != null)
				{
					listner.NotifyItem(id, datas);
				}
			}
		}
	}

	public void NotifyAllItems(params object[] datas)
	{
		if(mItemListners != null)
		{
			foreach(KeyValuePair<int,IDropDownItemListner> pair in mItemListners)
			{
				pair.Value.NotifyItem(pair.Key, datas);
			}
		}
	}

	public void DeInit()
	{
		// Clearing the flag makes the next open rebuild the rows.
		mIsInitiated = false;
		// Only one of the two containers is cleared. Item listeners are not removed here; a later
		// table Init rebuilds them.
		if (mAllowPagination && _PaginationHandler != null) {
			_PaginationHandler.DeInit ();
		} else if (_DropDownTable != null) {
			NGUITools.DestroyChildren (_DropDownTable.transform);
		}
	}

	#endregion

	#region IDropDownLlistener Implementation

	/// <summary>
	/// An empty label, or a missing label widget, restores the default text instead of showing the
	/// selection.
	/// </summary>
	public void OnDropDownSelected(string selectedLabel, object[] selectedData)
	{
		if (_SelectedValueTxt != null && !string.IsNullOrEmpty(selectedLabel)) {
			_SelectedValueTxt.text = selectedLabel;
		} else {
			Reset ();
		}
		CloseDropDown ();
		if (mDropDownListner != null) {
			mDropDownListner.OnDropDownSelected (selectedLabel, selectedData);
		}
	}
	#endregion

	#region Private Methods

	/// <summary>
	/// Builds rows by one of two routes: the pagination handler when allowed and present, else the
	/// UITable. The table route appends children; only DeInit destroys them.
	/// </summary>
	private void Init()
	{
		if (mDataList != null) {
			if(mAllowPagination && _PaginationHandler != null)
			{
				// The prefab must be set before the handler's Init so it instantiates the right
				// row type.
				_PaginationHandler._Prefab = _ListItemPrefab;
				if (!_PaginationHandler.IsIniated) {
					_PaginationHandler.Init (this,new PageData{TotalItems = mDataList.Count});
				}
				// Each row gets the listener prepended: ["Jan", type] becomes [this, "Jan", type],
				// stored at slot index + 1, so pagination slots are 1-based.
				for (int index = 0; index < mDataList.Count; index ++) {
					object[] data = new object[mDataList [index].Length + 1];
					if (mLocalDropDownListner != null) {
						data [0] = mLocalDropDownListner;
					} else {
						data [0] = mDropDownListner;
					}

					mDataList [index].CopyTo (data, 1);
					_PaginationHandler.SetDataAt (index + 1, _PaginationHandler._DefaultTypeId, data);
				}
				// Cleared only after every slot has its data.
				_PaginationHandler.SetBusy (false);
			}
            else if (_DropDownTable != null)
			{
				// Only the listener map is emptied here; earlier child objects are left in place.
				if (mItemListners != null)
				{
					mItemListners.Clear ();
				}
				for (int index = 0; index < mDataList.Count; index++) {
					GameObject item = NGUITools.AddChild (_DropDownTable.gameObject, _ListItemPrefab);
					IDropDownItemListner listner = item.GetComponent<IDropDownItemListner> ();
					if (listner != null) 
					{
						if (mItemListners == null) 
						{
							mItemListners = new Dictionary<int, IDropDownItemListner> ();
						}

						// Item ids are 0-based list positions. The listener map is rebuilt on each
						// table Init.
						listner.ItemId = index;
						mItemListners.Add (index, listner);
					}
					// Naming the child by its index keeps the hierarchy order matching the list
					// order.
					item.name = index.ToString ();
					// Passes this menu as target with the raw row, matching DateItem's table
					// layout. The prefab must carry an AssetParser.
					item.GetComponent<GarsaVik.Asset.AssetParser>().SetAsset<IDropDownListner> (mLocalDropDownListner,mDataList[index]);
					item = null;
				}
				_DropDownTable.Reposition ();
			} 
			else 
			{
				PickitUtils.Log("No Table / Pagination Component to fill", LogTypeId.LogComponentReference);
			}
			// Set whenever a data list exists, even when no container was found and only a log was
			// written.
			mIsInitiated = true;
		}
	}

	/// <summary>
	/// Acts only when open, so repeated calls and the call from Reset are harmless.
	/// </summary>
	private void CloseDropDown()
	{
		if (_IsDropDownActive) 
		{
			_DropDownPanelGO.SetActive (false);
			if (_ButtonTween != null) {
				_ButtonTween.PlayReverse ();
			}
			_IsDropDownActive = false;
		}
	}

	#endregion

	#region IDropDownListner implementation
	/// <summary>
	/// This menu is its rows' listener but rows never open or close, so these stay empty.
	/// </summary>
	public void OnDropDownOpen (int id)
	{
	}
	public void OnDropDownClose (int id)
	{
	}
	#endregion
}


/// <summary>
/// Static checks that trim input, validate it, and report through labels found by tag.
/// </summary>
public class InputValidator
{
	public const int USERNAME_MIN_SIZE   = 6;
	public const int USERNAME_MAX_SIZE   = 16 ;
	public static readonly int PASSWORD_MIN_SIZE = 6 ;
	public const int PIN_ZIP_MIN_SIZE   = 5;
	public const int PIN_ZIP_MAX_SIZE   = 10;
    public const int WD_PHONE_MIN_SIZE  = 6;
    public const int WD_PHONE_MAX_SIZE  = 16;
    /// <summary>
    /// The trimmed text is assigned back to the parameter only, so the caller's string is
    /// unchanged.
    /// </summary>
    public static bool IsValidEmail(string field)
	{
		// Local part: a quoted string, or text starting and ending with a letter or digit without
		// consecutive dots. Domain: a bracketed dotted-number address, or dotted labels ending in
		// a 2 to 24 character top-level label.
		string pattern = @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))" +
			@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z0-9][\-a-zA-Z0-9]{0,22}[a-zA-Z0-9]))$";

		bool isValid = false;
		GameObject goEmail = PickitUtils.GoWithTag("FieldErrUserEmail");
		UILabel lblErrEmail = null;
		if (goEmail != null)
		{
			lblErrEmail = goEmail.GetComponent<UILabel>();
		}

		if (!string.IsNullOrEmpty(field))
		{
			string rule = field.Trim();
			field = rule;
			isValid = System.Text.RegularExpressions.Regex.IsMatch(rule, pattern);
			if (!isValid && lblErrEmail != null)
			{
				lblErrEmail.text = Localization.Get("COMMON_ERROR_INVALID_EMAIL");
			}
		}
		else if (lblErrEmail != null)
		{
			lblErrEmail.text = Localization.Get("COMMON_MESSAGE_ENTER_EMAIL");
		}
		// A valid address always leaves the error label empty; otherwise it keeps the message set
		// above.
		if (lblErrEmail != null)		
		{
			lblErrEmail.text = isValid ? string.Empty : lblErrEmail.text;
		}
		return isValid;
	}

	public static bool IsValidEmail(UIInput field)
	{
		string pattern = @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))" +
			@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z0-9][\-a-zA-Z0-9]{0,22}[a-zA-Z0-9]))$";

		bool isValid = false;
		GameObject goEmail = PickitUtils.GoWithTag("FieldErrUserEmail");
		UILabel lblErrEmail = null;
		if (goEmail != null)
		{
			lblErrEmail = goEmail.GetComponent<UILabel>();
		}

		if (field != null && !string.IsNullOrEmpty(field.value))
		{
			string rule = field.value.Trim();
			field.value = rule;
			isValid = System.Text.RegularExpressions.Regex.IsMatch(rule, pattern);
			if (!isValid && lblErrEmail != null)
			{
				lblErrEmail.text = Localization.Get("COMMON_ERROR_INVALID_EMAIL");
			}
		}
		else if (lblErrEmail != null)
		{
			lblErrEmail.text = Localization.Get("COMMON_MESSAGE_ENTER_EMAIL");
		}
		if (lblErrEmail != null)		
		{
			lblErrEmail.text = isValid ? string.Empty : lblErrEmail.text;
		}
		return isValid;
	}

	public static bool IsValidUsername(UIInput field)
	{
		//	at least 6 char
		// Must start and end with a letter or number
		// Can contain _, ., -, + and letters. 
		//Consecutive periods not allowed.

		string pattern = @"^[a-zA-Z0-9]+(?:[.+_-][A-Za-z0-9]+)*$";
		bool isValidLength     = false;
		bool isValidPattern    = false;
		bool isValid           = false;

		string err             = Localization.Get("COMMON_LABEL_VALIDATE_USERNAME_CHAR");

		GameObject goUserName  = PickitUtils.GoWithTag("FieldErrUserName");
		UILabel lblErrUserName = null;
		if (goUserName != null)
		{
			lblErrUserName = goUserName.GetComponent<UILabel>();
		}

		if (field != null && !string.IsNullOrEmpty(field.value))
		{
			string name = field.value.Trim();
			field.value = name;
			// Length is checked on the trimmed text: 6 to 16 characters. An out-of-range length
			// leaves the error text unchanged.
			isValidLength = name.Length >= USERNAME_MIN_SIZE && name.Length <= USERNAME_MAX_SIZE;
			if (isValidLength)
			{
				// The pattern allows letter or digit runs joined by single ., +, _ or -
				// characters: "ab.cd_1" passes, "ab..cdef" fails.
				if (System.Text.RegularExpressions.Regex.IsMatch(name, pattern))
				{
					err = string.Empty;
					isValidPattern = true;				
				}
				else
				{
					// A failed match gets a specific message only for a leading or trailing
					// separator; "ab..cdef" keeps the generic character message.
					int count = name.Length;
					if(name[0].Equals('.')
					   ||name[0].Equals('_')
					   ||name[0].Equals('+')
					   ||name[0].Equals('-')
					   )
					{

						err = Localization.Get("COMMON_LABEL_VALIDATE_FIRST_CHAR_OR_NO");
					}
					else if(name[count-1].Equals('.')
					        ||name[count-1].Equals('_')
					        ||name[count-1].Equals('+')
					        ||name[count-1].Equals('-')
					        )
					{
						err = Localization.Get("COMMON_LABEL_VALIDATE_LAST_CHAR_OR_NO"); 
					}
				}

				GameObject goErrUserName  = PickitUtils.GoWithTag("FieldErrUserName");
				if (goErrUserName != null)
				{
					UILabel lblErr = goErrUserName.GetComponent<UILabel>();
					lblErr.text = err;
				}
			}
		}
		else
		{
			isValidLength = false;
		}
		// Color reflects only the length check, so a 7-character name with a bad pattern still
		// shows white.
		if (lblErrUserName != null) 
		{
			lblErrUserName.color = isValidLength ? Color.white : Color.red;
		}
		// Valid only when both length and pattern pass.
		if (isValidLength) 
		{
			if (isValidPattern) 
			{
				isValid = true;
			}
		}
		return isValid;
	}

	/// <summary>
	/// Sets only the label color, never its text.
	/// </summary>
	public static bool IsValidPassword(UIInput field)
	{
		bool isValid = true;
		GameObject goPwd  = GameObject.FindGameObjectWithTag("FieldErrUserPwd");
		UILabel lblErrPwd = null;
		if (goPwd != null)
		{
			lblErrPwd = goPwd.GetComponent<UILabel>();
		}
		// A missing input counts as valid and leaves the label untouched.
		if (field == null)
			return isValid;

		if (string.IsNullOrEmpty(field.value))
		{
			isValid = false;
		}

		if (isValid)
		{
			string pwd = field.value.Trim();
			field.value = pwd;
			// Trimmed text is written back, then its length must be at least 6; "  abc12  "
			// becomes "abc12" and fails.
			isValid = pwd.Length >= PASSWORD_MIN_SIZE;
		}
		if (lblErrPwd != null)		
		{
			lblErrPwd.color = isValid ? Color.white : Color.red;
		}
		return isValid;
	}
}
/// <summary>
/// Shows the logo object matching the current icon set and hides the others, once, in Awake.
/// </summary>
public class GarsavikLogoHandler : MonoBehaviour 
{
    [System.Serializable]
    public struct LogoItem
    {
        public IconSet Mode;
        public GameObject LogoGO;
    }

    public LogoItem[] _LogoItems;

    #region MonoBehaviour Methods

    void Awake()
    {
        // Runs only with two or more entries, so a single entry keeps its scene state. Every
        // matching entry is activated.
        if (_LogoItems != null && _LogoItems.Length > 1)
        {
            for(int index = 0; index < _LogoItems.Length; index++)
            {
                if (_LogoItems[index].Mode == PickitUtils.CurrentIconSet)
                {
                    _LogoItems[index].LogoGO.SetActive(true);
                    continue;
                }
                _LogoItems[index].LogoGO.SetActive(false);
            }
        }
    }

    #endregion
}
/// <summary>
/// Shows either a formatted date on a label or a countdown refreshed every second, calling the
/// listener once the countdown passes zero.
/// </summary>
public class CountDownTimer : MonoBehaviour 
{
	/// <summary>
	/// Each value carries its .NET DateTime format string in an EnumValue attribute; Custom uses
	/// CustomDateFormat instead.
	/// </summary>
	public enum DateTimeFormat
	{
		[EnumValue("dd/MM/yyyy, hh:mm:ss")]
		Default,
		[EnumValue("MMM dd, yyyy @hh:mm tt")]
		Game_Start,
		[EnumValue("MMM dd,yyyy")]
		DateOnly,
		[EnumValue("hh:mm tt")]
		TimeOnly,
		[EnumValue("ddd MMM dd,yyyy")]
		DayMonth,
		[EnumValue("ddd,MMM dd,yyyy'/' hh:mm tt")]
		RF1123StandardUTC,
		[EnumValue("")]
		Custom,
		[EnumValue("hh:mm:ss")]
		HMS,
		[EnumValue("mm:ss")]
		MS
	}

	public class EnumValue : System.Attribute
	{
		private string _value;
		
		public EnumValue(string value)
		{
			_value = value;
		}
		
		public string Value
		{
			get { return _value; }
		}
	}
	
	public static class EnumString
	{
		/// <summary>
		/// Looks up the enum field by name and returns its first EnumValue string, or null when the
		/// value has no such attribute.
		/// </summary>
		public static string GetStringValue(Enum value)
		{
		    string output = null;
		    Type type = value.GetType();
		
		    System.Reflection.FieldInfo fi = type.GetField(value.ToString());
		    EnumValue[] attrs = fi.GetCustomAttributes(typeof(EnumValue), false) as EnumValue[];
		    if (attrs.Length > 0)
		    {
		        output = attrs[0].Value;
		    }
		       
		    return output;
		}
	}


	public delegate void CountDownTimeExpired();
	
	private string mCustomFormat = string.Empty;
	private CountDownTimeExpired mListener;
	
	#region Public Properties
	
	public DateTimeFormat format;
	
	[SerializeField]
	private UILabel mLbl;
	private bool mTimeZone;
	
	public bool mPrefix = false;

	public string mLocalizeKey = string.Empty;
	public string mLocalizeValue = string.Empty;
	
	public UILabel DateTimeLabel
	{
		get { return this.mLbl; }
		set { this.mLbl = value; }
	}
	
	public string CustomDateFormat
	{
		get { return this.mCustomFormat; }
		set { this.mCustomFormat = value; }
	}
	
	public bool EnableTimeZone
	{
		get { return this.mTimeZone; }
		set { this.mTimeZone = value; }
	}

	private bool  mIsRunning = false;

	public bool IsRunning
	{
		get { return this.mIsRunning; }
	}

	#endregion

	/// <summary>
	/// Shared between the SetTimer overloads and the countdown coroutine, which keeps updating it.
	/// </summary>
	double timeInSeconds;
	
	void Start()
	{}

	/// <summary>
	/// The millisecond value is converted through PickitUtils.ConvertUTCToLocalTime. Counting mode
	/// turns it into seconds from now; otherwise the date is printed.
	/// </summary>
	public void SetTimer(long milliSeconds, CountDownTimeExpired listener, bool isShowCounter = true)
	{
		DateTime tmNew = PickitUtils.ConvertUTCToLocalTime(milliSeconds);
		if (isShowCounter) 
		{
			timeInSeconds = tmNew.Subtract (System.DateTime.Now.ToLocalTime ()).TotalSeconds;
			SetTimer (timeInSeconds, listener, isShowCounter);
		} 
		else 
		{
			SetDateTime(tmNew);	
		}
	}

	/// <summary>
	/// Sets the timer.
	/// </summary>
	/// <param name="seconds">Seconds.</param>
	public void SetTimer(double seconds, CountDownTimeExpired listener, bool isShowCounter = true)
	{
		// With isShowCounter false this overload does nothing. Stopping first keeps only one
		// countdown running.
		if (isShowCounter) 
		{
			StopCountDown ();
			mListener = listener;
			timeInSeconds = seconds;
			// Started by name; StopCountDown's StopAllCoroutines ends it.
			StartCoroutine ("StartCountDown");
		} 
	}
	/// <summary>
	/// Sets the timer.
	/// </summary>
	/// <param name="aheadTime">Ahead time.</param>
	public void SetTimer(DateTime aheadTime, CountDownTimeExpired listener, bool isShowCounter = true)
	{
		// The listener is stored even when only a date is printed.
		mListener = listener;
		if (isShowCounter) 
		{
			timeInSeconds = aheadTime.Subtract (System.DateTime.Now.ToLocalTime ()).TotalSeconds;
			SetTimer (timeInSeconds, listener, isShowCounter);
		} 
		else 
		{
			SetDateTime(aheadTime);	
		}
	}

	private void SetDateTime(DateTime dt)
	{
		if (mLbl != null) 
		{
			string dateTimeStr = !mPrefix ? string.Empty : mLocalizeValue;
			// The pattern comes from the EnumValue attribute on the current format. For Custom the
			// CustomDateFormat property is used.
			dateTimeStr += dt.ToString( format == DateTimeFormat.Custom ? mCustomFormat : EnumString.GetStringValue(format));

			// The standard zone name is appended directly after the date text with no separator.
			dateTimeStr = !EnableTimeZone ? dateTimeStr : dateTimeStr + TimeZone.CurrentTimeZone.StandardName;
			mLbl.text = dateTimeStr;
		}
		else 
		{
			PickitUtils.Log("missed datetime display reference", LogTypeId.LogComponentReference);	
		}
	}
	/// <summary>
	/// Starts the count down.
	/// </summary>
	/// <returns>The count down.</returns>
	private IEnumerator StartCountDown()
	{
		// Needs a positive time and a label; otherwise it only logs and the listener is not
		// called.
		if (timeInSeconds > 0 && mLbl != null) 
		{
			DateTime endSecs = System.DateTime.Now.AddSeconds (timeInSeconds);
			mIsRunning = true;
			while (timeInSeconds >= 0) 
			{
				string countDownStr = !mPrefix ? string.Empty : mLocalizeValue;

				mLbl.text = countDownStr + FormatCountDown(timeInSeconds);
				
				// Remaining time is recomputed from a fixed end time, so delays in the one-second
				// waits do not add up.
				timeInSeconds = endSecs.Subtract (System.DateTime.Now).TotalSeconds;
				yield return new WaitForSeconds (1);
			}

			// The loop ends once the remainder drops below zero, so the final label shows 00:00
			// and the listener runs once.
			mIsRunning = false;		
			if(mListener != null)
			{
				mListener();
			}
		} 
		else 
		{
			PickitUtils.Log("missed count down display reference", LogTypeId.LogComponentReference);	
		}
	}
	
	/// <summary>
	/// HMS example: 3725 seconds gives 1 hour, remainder 125, 2 minutes, 5 seconds, "01:02:05".
	/// Other formats show total minutes, so 3725 gives "62:05".
	/// </summary>
	private string FormatCountDown(double timeInSeconds)
	{
		string str = string.Empty;
		double mins = 0, hrs = 0, secs = 0;
		secs = Math.Floor(timeInSeconds % 60);
		if (format == DateTimeFormat.HMS) 
		{
			hrs = Math.Floor (timeInSeconds / 3600);
			double mhrs = Math.Floor (timeInSeconds % 3600);
			if (mhrs > 0) 
			{
				mins = Math.Floor (mhrs / 60);
			}
			str = string.Format ("{0:00}:{1:00}:{2:00}", hrs, mins, secs);
		} 
		else 
		{
			mins = Math.Floor(timeInSeconds / 60);
			str = string.Format("{0:00}:{1:00}", mins, secs);
		}
		
		return str;
	}
	/// <summary>
	/// Stops the count down.
	/// </summary>
	public void StopCountDown()
	{
		// Also blanks the label, so a stopped timer shows nothing.
		mIsRunning = false;
		StopAllCoroutines();
		if (mLbl != null) { 
			mLbl.text = string.Empty;
		}
	}
}
