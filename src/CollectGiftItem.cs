/*
 * Fills one row of a list of collected gifts from a gifting record: the avatar, the sender's name,
 * the gift amount and whether the row's button can be pressed. The record is found by type among
 * the values passed to SetAsset.
 */
using UnityEngine;
using GarsaVik.Asset;

public class CollectGiftItem : AssetParser
{

	[SerializeField]
	private UILabel PlayerName;
	[SerializeField]
	private UILabel GiftValue;
	[SerializeField]
	private LazyLoader _ImageLoader;
	[SerializeField]
	private UIButton _InputBtn;

	private FriendsGifting mPlayerDetails;

	void Start ()
	{
	
	}

	/// <summary>
	/// Reads the record only when a target and at least one value are given. If the values hold no
	/// gifting record, the record from an earlier call is shown again.
	/// </summary>
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		if (target != null && dataList != null && dataList.Length > 0) {
			for (int i = 0; i < dataList.Length; i++)
			{
				object obj = dataList[i];
				if (obj != null)
				{

					if (obj is FriendsGifting)
					{
						mPlayerDetails = obj as FriendsGifting;
					}
				}

			}

			if (mPlayerDetails != null) {
				if (_ImageLoader != null && !string.IsNullOrEmpty(mPlayerDetails.Avatar))
				{
					_ImageLoader.SetAsset<FriendsGifting>(mPlayerDetails, mPlayerDetails.Avatar);
				}

				// An empty name or a gift value of zero or less leaves the label as it was, so it
				// keeps any earlier text.
				if (PlayerName != null && !string.IsNullOrEmpty(mPlayerDetails.Name))
				{
					PlayerName.text = mPlayerDetails.Name;
				}

				if (GiftValue != null && mPlayerDetails.GiftValue > 0)
				{
					GiftValue.text = mPlayerDetails.GiftValue.ToString();
				}

				if (_InputBtn != null)
				{
					_InputBtn.isEnabled = !mPlayerDetails.DisableBtn;
				}
			}
		}
	}

	// Rows are filled through SetAsset; the older SetData, Reset and DeInit have nothing to do.
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) { }
	public override void Reset() { }
	public override void DeInit() { }
}
