/*
 * Fills one row of a friends list that offers either a gift or an invite, and passes the row's
 * button press back to a handler. SetAsset picks the gifting record, the list kind, the click
 * handler and an odd/even flag out of its loose values by type. It then sets the avatar, the name
 * and the button. The button stays enabled only while the record's DisableBtn is false. Its text
 * depends on the list kind. After a send, the handler can call SetGiftButtonDisable on the row it
 * was given to mark the row as done.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Asset;

public class FriendsInviteSendGiftItem : AssetParser {
	[SerializeField]
	private UILabel PlayerName;
	[SerializeField]
	private LazyLoader _ImageLoader;
	[SerializeField]
	private UIButton _InputBtn;
	[SerializeField]
	private UILabel _ButtonText;
	[SerializeField]
	private GameObject _OddBg;
	[SerializeField]
	private GameObject _EvenBg;

	/// <summary>
	/// Set through SetAsset from any value that implements the interface. Button clicks fail until
	/// it is set.
	/// </summary>
	private IOnClickSendGift OnclickGifthandler;
	
	private FriendsGifting mPlayerDetails;

	private GiftingKeys mGiftingType;

	/// <summary>
	/// Shows exactly one of the two backgrounds, so odd and even rows alternate, for example true
	/// for row 1 and false for row 2.
	/// </summary>
	private void SetBg(bool IsOdd) {
		if (_OddBg != null) {
			_OddBg.SetActive(IsOdd);	
		}

		if (_EvenBg != null) {
			_EvenBg.SetActive(!IsOdd);	
		}
	}

	/// <summary>
	/// Each value is checked against all four types. A value that matches none is ignored. Fields
	/// that no value sets keep what an earlier call gave them.
	/// </summary>
	public override void SetAsset<T>(T target, params object[] dataList) {
		if(target != null && dataList != null && dataList.Length > 0) {
			for (int i = 0; i < dataList.Length; i++)
			{
				object obj = dataList[i];
				if(obj != null) {
					if (obj is GiftingKeys) {
						mGiftingType = (GiftingKeys) obj;
					}
					if (obj is FriendsGifting)
					{
						mPlayerDetails = obj as FriendsGifting;
					}
					if (obj is IOnClickSendGift) {
						OnclickGifthandler = obj as IOnClickSendGift;
					}
					if (obj is bool) {
						SetBg((bool) obj);
					}
				}
			}

			if(mPlayerDetails != null) {
				if(_ImageLoader != null && !string.IsNullOrEmpty(mPlayerDetails.Avatar))
				{
					_ImageLoader.SetAsset<FriendsGifting>(mPlayerDetails, mPlayerDetails.Avatar);
				}

				if(PlayerName != null && !string.IsNullOrEmpty(mPlayerDetails.Name))
				{
					PlayerName.text = mPlayerDetails.Name;
				}
			
				if(_InputBtn != null) {
					_InputBtn.isEnabled = !mPlayerDetails.DisableBtn;

					// Only playing and suggested friends get button text. For any other kind the
					// label keeps its text.
					if (mGiftingType == GiftingKeys.PlayingFriends) {
						if (_ButtonText != null) {
							_ButtonText.text = (!mPlayerDetails.DisableBtn) ? "SEND GIFT" :"GIFT SENT";	
						}
					} else if(mGiftingType == GiftingKeys.SuggestedFriends) {
						if (_ButtonText != null) {
							_ButtonText.text = (!mPlayerDetails.DisableBtn) ? "SEND INVITE" :"INVITE SENT";	
						}
					}

				}
			}
		}
	}

	/// <summary>
	/// Passes this row along, so the handler can disable the row's button once the send succeeds.
	/// </summary>
	public void OnClickSendGiftToFriend() {
		if (OnclickGifthandler != null && mPlayerDetails != null) {
			OnclickGifthandler.OnClickedSendGiftOrInvite(mGiftingType, mPlayerDetails.Id, this);
		} else {
			JalvabexUtils.Log("Error some component missing", 300);
		}
	}

	/// <summary>
	/// Disables the button whatever DisableBtn holds, and switches the text to its sent form for
	/// the row's list kind.
	/// </summary>
	public void SetGiftButtonDisable() {
		if(_InputBtn != null) {
			_InputBtn.isEnabled = false;
		}

		if (mGiftingType == GiftingKeys.PlayingFriends) {
			if (_ButtonText != null) {
				_ButtonText.text = "GIFT SENT";
			}
		} else if(mGiftingType == GiftingKeys.SuggestedFriends) {
			if (_ButtonText != null) {
				_ButtonText.text = "INVITE SENT";
			}
		}
	}
	// Rows are filled through SetAsset; the older SetData, Reset and DeInit have nothing to do.
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) { }
	public override void Reset() { }
	public override void DeInit() { }
}
