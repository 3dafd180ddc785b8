/*
 * Shows the player's level progress as a percentage, either on a progress bar or by stretching a
 * sprite between two widths. The object listens for LevelXp broadcasts from Awake until OnDestroy,
 * and each LevelingData received updates the labels, the loyalty image, the bar and the cached
 * UserProperty.UserLevel. The percentage is kept in UserProperty.LevelPercentage, so Start
 * restores the last value. Clicking the hint requests the loyalty matrix and opens it under the
 * UIRoot object.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.BroadcastService;
using GarsaVik.Notifications;
using GarsaVik.HTTPService;

public class LevelSlider : MonoBehaviour,IBroadcastListner {

	[SerializeField]
	UI2DSprite _UISprite; 
	[SerializeField] int MinWidth;
	[SerializeField] int MaxWidth;
	public LazyLoader _VipImg;
	public UIProgressBar _progressBar;
	public UILabel _level;
	public GameObject _hint,_loyaltyMatrix;
	public UILabel _pointDistribution;
	/// <summary>
	/// Width range of the sprite, for example MinWidth 20 and MaxWidth 220 give 200.
	/// </summary>
	private float maxAverage; 

	void Awake()
	{
		BroadcastManager.AddListner(BroadcastKeys.LevelXp,this);

		
	}

	// Use this for initialization
	void Start () {
		maxAverage = MaxWidth - MinWidth;
		SetLevelSlider(GetPlayerPrefValue());
	}

	void OnDestroy()
	{
		// Unregisters so that broadcasts stop reaching a destroyed object.
		BroadcastManager.RemoveLisnter(BroadcastKeys.LevelXp,this);

	}

	public void SetLevelSlider(float pPercentage)
	{
		PickitUtils.Log("User Level Percentage : "+pPercentage,300);
		SetPlayerPrefValue(pPercentage);
		// Converts the 0–100 percentage to 0–1; for example 45 gives 0.45, and in sprite mode with
		// the range above the width becomes 20 + 200 × 0.45 = 110.
		float newVal = pPercentage / 100;
		if(_progressBar != null)
		{
			_progressBar.numberOfSteps = 100;	//since the percentage is out of 100
			_progressBar.value = newVal;
		}
		else
			_UISprite.width = (int)(MinWidth + maxAverage * newVal); 
	}

	public void OnBroadCastNotification(object notificationData)
	{
		PickitUtils.Log("XP Updte",300);
		Notification notifData = notificationData as Notification;
		Notification.LevelingData pData = notifData.DataObject as Notification.LevelingData;
		if(pData != null && pData.LevelUpContent != null && (!string.IsNullOrEmpty(pData.LevelUpContent.ExpPoints) ))
			SetLevelSlider(float.Parse(pData.LevelUpContent.LevelPoints, System.Globalization.CultureInfo.InvariantCulture));

	}

	public void OnClickHint()
	{
		StatusDialog.Show();
		LoyaltyMatrixRequest.GetLoyaltyMatrix(LoyaltyMatrixResponseListener).SendReq();
	}

	#region PlayerPref

	void SetPlayerPrefValue(float pPercentage)
	{

		UserProperty.LevelPercentage = pPercentage;
		
	}
		
	float GetPlayerPrefValue()
	{
		return UserProperty.LevelPercentage;
	}
	#endregion

	
	#region IBroadcastListner implementation

	public void BroadcastMessage(BroadcastKeys key, object[] data)
	{
		// Only LevelXp is handled, and entries that are not LevelingData are skipped; each valid
		// entry is applied in turn, so the last one wins.
		if((key.Equals(BroadcastKeys.LevelXp)) && data != null && data.Length > 0)
		{
			for (int i = 0; i < data.Length; i++) 
			{
				if(data[i] is Notification.LevelingData)
				{
					Notification.LevelingData pData = (Notification.LevelingData)data[i];
					if(pData != null && pData.LevelUpContent != null && !string.IsNullOrEmpty(pData.LevelUpContent.LevelPoints))
					{
						if(_level != null)
							_level.text = "LEVEL "+pData.LevelUpContent.Level;
						// Parsing with the invariant culture reads "45.5" the same way on any
						// device locale.
						SetLevelSlider(float.Parse(pData.LevelUpContent.LevelPoints, System.Globalization.CultureInfo.InvariantCulture));
						if(_pointDistribution != null)
							_pointDistribution.text = "XP - [73BDE1FF]"+pData.LevelUpContent.ExpPoints+" /[FFFFFF] "+pData.LevelUpContent.EndPoints+"([73BDE1FF]"+pData.LevelUpContent.LevelPoints+"%[FFFFFF] )";

						// The image is set only when both the loader and the image value exist;
						// otherwise the value is logged.
						if(_VipImg != null && pData.LevelUpContent.LoyaltyImg != null)
							_VipImg.SetAsset<LevelSlider>(this,pData.LevelUpContent.LoyaltyImg);
						else
							PickitUtils.LogCriticalError("Loyalty Image is NULL : "+pData.LevelUpContent.LoyaltyImg);

						// Cached alongside the percentage that SetLevelSlider has already stored.
						UserProperty.UserLevel.Level = pData.LevelUpContent.Level;
						UserProperty.UserLevel.LevelPercent = pData.LevelUpContent.LevelPoints;
						UserProperty.UserLevel.Xp = pData.LevelUpContent.ExpPoints;
						UserProperty.UserLevel.EndPoints = pData.LevelUpContent.EndPoints;
						UserProperty.UserLevel.LoyaltyImg = pData.LevelUpContent.LoyaltyImg;

					}
				}
			}
		}
	}

	#endregion


	void LoyaltyMatrixResponseListener(HTTPResponse response)
	{
		switch (response.responseStatus)
		{
			case ResponseStatus.Success:
			{
				CasinoSlotRequest.GetLoyaltyMatrixResponse Response = CasinoSlotRequest.GetLoyaltyMatrixResponse.Parse(response.responseData);

					// Instantiates the matrix prefab under the object tagged UIRoot and hands it
					// the parsed response.
					NGUITools.AddChild(PickitUtils.GoWithTag("UIRoot"),_loyaltyMatrix).GetComponent<GarsaVik.Asset.AssetParser>().SetAsset(this,Response);



			}
				break;
			case ResponseStatus.Fail:
				{
					AlertDialog.Create(response.alertinfo);
				}
				break;
			case ResponseStatus.ServerError:
				{
					// A server error redirects to the slot lobby with the response's alert.
					ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection_Alert,response.alertinfo,SylaTixtate.SlotLobby.SlotLobbyView);
				}
				break;
		}
		// Hides the dialog shown in OnClickHint, whatever the status was.
		StatusDialog.Hide();
	}
}
