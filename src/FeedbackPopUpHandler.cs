/*
 * Fills a feedback or like-us popup from a Feedback object and handles its buttons. SetAsset scans
 * the data list for Feedback instances and copies comments and description into the UI. It shows
 * the Facebook button for urlType FB and the store button for any other type, each with a matching
 * localized title. OnSubmit sends non-empty comments through a new FeedbackPopup, and OnRateUrl
 * opens the rate URL. Both then destroy the popup's game object.
 */
using GarsaVik.Asset;
using UnityEngine;
using GarsaVik.Payment;
using System;
using SimpleJSON;
using GarsaVik.BroadcastService;

public class FeedbackPopUpHandler : AssetParser {
	 public UIInput _Comments;
	 public UILabel _TitleText;
	 public GameObject _FbBtn;
	 public GameObject _StoreLBtn;
	 public UILabel _Description;

	 private Feedback fb;

	 public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}

	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if(target != null && dataList != null && dataList.Length > 0)
		{
			// Every Feedback in the list is applied in order, so the last one wins and stays in fb
			// for OnRateUrl.
			for(int i=0;i<dataList.Length;i++)
			{
				object obj1 = null;
				if(dataList[i] != null)
				{
					obj1 = dataList[i];
				}				
				if(obj1 is Feedback)
				{
					fb = obj1 as Feedback;
					if(fb != null)
					{
						if(_Comments != null && fb.Comments != null)
							_Comments.value = fb.Comments;
						if(_Description != null && fb.Description != null)
							_Description.text = fb.Description;
						// If either button or the urlType is missing, button visibility and the
						// title keep whatever state they already had.
						if(_FbBtn != null && _StoreLBtn != null && fb.UrlType != null)
						{
							if(fb.UrlType.Equals(FeedbackUrlType.FB))
							{
								_FbBtn.SetActive(true);
								_StoreLBtn.SetActive(false);
								if(_TitleText!= null)
								{
									_TitleText.text = Localization.Get("LIKE_US_FB_TITLE");
								}
							}
							else
							{
								_FbBtn.SetActive(false);
								_StoreLBtn.SetActive(true);
								if(_TitleText!= null)
								{
									_TitleText.text = Localization.Get("LIKE_US_STORE_TITLE");
								}
							}
						}
					}
				}
			}
		}
	}

	public void OnClickClose()
	{
		Destroy(gameObject);
	}
	public void OnSubmit()
	{
		// Without a comments input nothing is sent and the popup stays open, because the close
		// call sits inside this check.
		if(_Comments != null)
		{
			if(!string.IsNullOrEmpty(_Comments.value))
			{
				FeedbackPopup fbPopup = new FeedbackPopup();
				fbPopup.SubmitReq(_Comments.value);
			}
			OnClickClose();
		}
	}
	public void OnRateUrl()
	{
		if(fb != null && !string.IsNullOrEmpty(fb.RateNowUrl))
		{
			Application.OpenURL(fb.RateNowUrl);
		}
		// The popup closes even when there is no URL to open.
		OnClickClose();
	}

	public override void Reset ()
	{
	}

	public override void DeInit ()
	{
	}
}
