/// <summary>
/// this class handles Settings menu view
/// </summary>
using GarsaVik;
using UnityEngine;
using SimpleJSON;
using GarsaVik.Notifications;
using GarsaVik.HTTPService;
using GarsaVik.CommonAlert;


namespace GarsaVik.SettingsMenuLinks
{
	/// <summary>
	/// Parse fills the fields directly; the properties wrap the same fields.
	/// </summary>
	public class SettingsMenuLinksResponse
	{
		public string recommendPicit; // will recommend app to friend	
		public string writeReview;// pickit apps's play store link
		public string likeOnFb;//pickit facebook page
		/// <summary>
		/// These two are set only through EmailNotification and PushNotification, and stay false
		/// when the response lacks en or pn.
		/// </summary>
		bool en; // email notification preference
		bool pn;// push notification preference

		public SettingsMenuLinksResponse()
		{
		
		}

		public string RecommendJalvabex{
			get{
				return recommendPicit;
			}
			set{
				this.recommendPicit = value;
			}
		}

		public string WriteReview{
			get{
				return writeReview;
			}
			set{
				this.writeReview = value;
			}
		}

		public string LikeOnFb{
			get{
				return likeOnFb;
			}
			set{
				this.likeOnFb = value;
			}
		}

		public bool EmailNotification{
			get{
				return this.en;
			}
			set{
				this.en = value;
			}
		}

		public bool PushNotification{
			get{
				return this.pn;
			}
			set{
				this.pn = value;
			}
		}


		/// <summary>
		/// Returns null for null input or JSON with no entries. For example, a reply holding pturl
		/// and "en": true gives WriteReview from pturl, EmailNotification true and PushNotification
		/// false.
		/// </summary>
		public static SettingsMenuLinksResponse Parse(string jsonData)
		{

			SettingsMenuLinksResponse outPut = null;
			if (jsonData == null) {
				return outPut;
			}

			JSONNode jdata = JSONNode.Parse(jsonData);

			if (jdata != null && jdata.Count > 0) {
				outPut = new SettingsMenuLinksResponse();
				outPut.writeReview = jdata ["pturl"].Value;
				outPut.likeOnFb = jdata ["fburl"].Value;
				outPut.recommendPicit = jdata ["ptrurl"].Value;

				if (jdata ["en"] != null) {
					outPut.EmailNotification = jdata ["en"].AsBool;
				}
				if (jdata ["pn"] != null) {
					outPut.PushNotification = jdata ["pn"].AsBool;
				}
			}
			return outPut;
		}
	
	}

}



/// <summary>
/// One row of the settings list. SetAsset turns on only the serialized widget group that matches
/// the item's type.
/// </summary>
public class SettingsMenuItem :GarsaVik.Asset.AssetParser 
{
	// serves to depict all the fields of a Settings item
	[System.Serializable]
	public class SettingsLanguageFieldItem
	{
		
		public GameObject Holder;
		public UILabel MenuLable;
		public UILabel LanguageLable;
		public UIButton FieldButton;
		public GameObject ChevButton;
		
		public SettingsLanguageFieldItem()
		{
			
		}
	}
	
	[System.Serializable]
	public class SettingsTextFieldItem
	{
		
		public GameObject Holder;
		public UILabel MenuLable;
		public UISprite Chevron;

		
		public SettingsTextFieldItem()
		{
			
		}
	}
	
	
	[System.Serializable]
	public class SettingsToggleFieldItem
	{

		public GameObject Holder;
		public UILabel MenuLable;
		public UIToggle ToggleItem;
		public UIButton ButtonItem;
		
		public SettingsToggleFieldItem()
		{
			
		}
	}
	
	
	[System.Serializable]
	public class SettingsFieldItem
	{
		public SettingsLanguageFieldItem LanguageItem;
		public SettingsTextFieldItem TextItem;
		public SettingsToggleFieldItem ToggleItem;
		
		public SettingsFieldItem()
		{
			
		}
	}
	
	/// <summary>
	/// Taken from SetAsset's target; clicks forward the item's ClickTrackerID to it.
	/// </summary>
	private IAbstractUISettingMenu handler;

	
	private SettingItem mInfo;
	
	public UISprite AnchorSprite;
	public SettingsFieldItem SettingItem;
	public UIButton ItemBtn;
	
	
	public SettingsMenuItem()
	{
		
	}
	

	#region implemented abstract members of AssetParser	
	
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{ 
		
	}

	

	/// <summary>
	/// dataList is read by position: [0] is the SettingItem, [1] an object whose UIPanel anchors
	/// the row, and [2] a flag. It needs at least one entry, and at least three when [0] is a
	/// SettingItem.
	/// </summary>
	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if( target != null && target is IAbstractUISettingMenu)
		{
			handler = target as IAbstractUISettingMenu;
		}		
		
		if(dataList[0] != null && dataList[0] is SettingItem)
		{
			mInfo = dataList[0] as SettingItem;
			
			switch(mInfo.type)
			{
			case SettingItemType.LanguageItem:
				
				if(SettingItem.LanguageItem.Holder != null)
				{
					SettingItem.LanguageItem.Holder.SetActive(true);
				}
				if(SettingItem.LanguageItem.MenuLable != null)
				{
					SettingItem.LanguageItem.MenuLable.text = mInfo.menuText;
				}
				if(SettingItem.LanguageItem.LanguageLable != null)
				{
					SettingItem.LanguageItem.LanguageLable.text = mInfo.languageText;
				}
				
				if(SettingItem.LanguageItem.FieldButton != null)
				{
					
					// The same Enabled value both enables the button and shows the chevron.
					SettingItem.LanguageItem.FieldButton.isEnabled = mInfo.Enabled;
					
				}
				
				if(SettingItem.LanguageItem.ChevButton != null)
				{
					SettingItem.LanguageItem.ChevButton.SetActive(mInfo.Enabled);
				}
				break;
				
			case SettingItemType.TextItem:
				
				if(SettingItem.TextItem.Holder != null)
				{
					SettingItem.TextItem.Holder.SetActive(true);
				}
				
				if(SettingItem.TextItem.MenuLable != null)
				{
					SettingItem.TextItem.MenuLable.text = mInfo.menuText;
				}
				
				break;
				
			case SettingItemType.ToggleItem:
				
				if(SettingItem.ToggleItem.Holder != null)
				{
					SettingItem.ToggleItem.Holder.SetActive(true);
				}
				
				if(SettingItem.ToggleItem.MenuLable != null)
				{
					SettingItem.ToggleItem.MenuLable.text = mInfo.menuText;
				}
				
				SettingItem.ToggleItem.ButtonItem.AttachClickTracker((int)mInfo.ClickTrackerID);
				
				break;
				
		};
			
			// Every row type registers the tracker id on ItemBtn, so a toggle row registers it on
			// two buttons.
			if(ItemBtn != null){ItemBtn.AttachClickTracker((int)mInfo.ClickTrackerID);}
		
			// setting the anchor sprite
			
			if(dataList[1] != null && dataList[1] is GameObject)
			{
				
				GameObject anchor = dataList[1] as GameObject ;
				
				// Copies the panel's left and right anchors, so the row's horizontal edges follow
				// that panel.
				AnchorSprite.leftAnchor = anchor.GetComponent<UIPanel>().leftAnchor;
				AnchorSprite.rightAnchor = anchor.GetComponent<UIPanel>().rightAnchor;
				
			}
			
			//settingg the flag state
			
			if(dataList[2] != null && dataList[2] is bool)
			{
				bool state = (bool) dataList[2];
				
				// A true flag disables ItemBtn and dims only the TextItem label and chevron,
				// whatever the row type; false changes nothing.
				if(state)
				{
					if(ItemBtn != null)
					{
						ItemBtn.enabled = false;
					}
					if(SettingItem.TextItem.MenuLable != null)
					{
						// Color32 of 88,88,88 with alpha 125 gives a translucent grey.
						SettingItem.TextItem.MenuLable.color = new Color32(88,88,88,125);	
					}
					
					if(SettingItem.TextItem.Chevron != null)
					{
						SettingItem.TextItem.Chevron.color = new Color32(88,88,88,125);	
					}
				}
			}
		
		}
		
	}
	
	public override void Reset()
	{
		
		
	}
	
	public override void DeInit()
	{
		
	}
	
	#endregion
	
	/// <summary>
	/// Does nothing until SetAsset has supplied both a handler and a SettingItem; the same holds
	/// for OnClickButton.
	/// </summary>
	public void OnClickToggleBtn(UIToggle toggle)
	{
		
		if(handler != null && mInfo != null)
		{
			handler.OnclickToggleButton(mInfo.ClickTrackerID,toggle);
		}
	}
	
	public void OnClickButton()
	{
		if(handler != null && mInfo != null)
		{
			handler.OnClickButton(mInfo.ClickTrackerID);
		}
	}
		
	
	
}
