/*
 * Fills one row of the bet history list from the values passed to SetAsset, which sorts each
 * argument by its type. A BetHistory fills the id, position, amount and outcome labels, an int
 * sets the row index and the alternating background color, and a PickItem is kept as a bonus pick.
 * After the scan, FillHistoryItem runs. When a bonus pick is held, its values overwrite the id,
 * position and outcome labels and also fill the selection label.
 */
using UnityEngine;
using GarsaVik.GamePlay;

public class BetHistoryItem : GarsaVik.Asset.AssetParser {
	public BetHistoryFieldItems BetItem;
	int _index;
	/// <summary>
	/// Kept across calls, so a PickItem from an earlier SetAsset call still drives FillHistoryItem
	/// on later calls that pass none.
	/// </summary>
	PickItem _bonusPick;
	//Alternate Game Colors for History list view
	public string _OddItemColor = string.Empty;
	public string _EvenItemColor = string.Empty;

	[System.Serializable]
	public class BetHistoryFieldItems
	{
		public UILabel id;
		public UILabel betPosition;
		public UILabel amount;
		public UILabel outcome;
		public UILabel selection;
		public UISprite bgSprite;
	}
	
	
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
		
	}
	
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		
		if(dataList != null && dataList.Length > 0)
		{
			for (int i = 0; i < dataList.Length; i++) {
				if(dataList[i] is BetHistory)
				{
					BetHistory data = dataList[i] as BetHistory;
					if(BetItem != null)
					{
						if(BetItem.id != null)
						{
							BetItem.id.text = data.id;
						}
						if(BetItem.betPosition != null)
						{
							string betPosition = data.pos;
							if(data.pi != null)
							{
								for(int j=0;j<data.pi.Length;j++)
								{
									// Joins the main position with each pick item's position, e.g.
									// pos "A" with item positions "B" and "C" gives "A-B-C".
									betPosition = betPosition + "-"+data.pi[j].pos;
								}
							}
							// Text over 16 characters is cut to its first 13 plus "...", so a
							// 20-character value becomes 16 characters long.
							if(betPosition.Length >16)
							{
								betPosition = betPosition.Substring(0,13);
								betPosition += "...";
							}
							BetItem.betPosition.text = betPosition;
						}
						if(BetItem.amount != null)
						{
							BetItem.amount.text = PickitUtils.ConvertWesternFormat(data.pa);
						}
						if(BetItem.outcome != null)
						{
							BetItem.outcome.text = data.sts;
						}
					}
				}
				
				if(dataList[i] is int)
				{
					_index = (int)dataList[i];
					// Index 0, 2, 4 get the even color and 1, 3, 5 the odd one; BetItem and its
					// bgSprite must be assigned or this throws.
					if (_index % 2 == 0)
					{
						BetItem.bgSprite.color = PickitUtils.HexToColor(_EvenItemColor);
						
					}
					else
					{
						BetItem.bgSprite.color = PickitUtils.HexToColor(_OddItemColor);
					}
				}

				if(dataList[i] is PickItem)
				{
					_bonusPick = dataList[i] as PickItem;
				}
			}
			FillHistoryItem();
		}
		// Runs even when dataList is empty; inside a paginated list the background takes the
		// scroll view panel's left and right anchor targets, so it stretches with the panel.
		if(transform.GetComponent<GarsaVik.Pagination.Internal.PaginationItem>() != null)
		{
			GarsaVik.Pagination.Internal.PaginationItem pageItem = transform.GetComponent<GarsaVik.Pagination.Internal.PaginationItem>();
			BetItem.bgSprite.leftAnchor.target = pageItem.paginationHandler._ScrollView.panel.leftAnchor.target;
			BetItem.bgSprite.rightAnchor.target = pageItem.paginationHandler._ScrollView.panel.rightAnchor.target;
		}
	}
	private void FillHistoryItem()
	{
		if(_bonusPick != null && BetItem != null)
		{
			BetItem.id.text = _index.ToString();
			if(BetItem.betPosition != null)
			{
				BetItem.betPosition.text = _bonusPick.Pn;
			}
			if(BetItem.outcome != null)
			{
				BetItem.outcome.text = _bonusPick.Sts;
			}
			if(BetItem.selection != null)
			{
				BetItem.selection.text = _bonusPick.Ptdesc;
			}

		}

	}

	
	public override void Reset()
	{
		
	}
	
	public override void DeInit()
	{
		
	}
}
