/*
 * Fills one row of the expanded leaderboard pop-up from a mixed argument list, acting on each
 * non-null element by its runtime type. A string sets the currency prefix. A bool sets
 * isMoneyLineItem and colours rank and pays green or red. An int picks an odd or even background.
 * A GameLeaders or PlayerRank entry fills avatar, name, score, rank and pays. Elements are applied
 * in list order, so later elements override earlier colours, and the currency string must come
 * before the leader entry to appear in pays.
 */
using UnityEngine;
using GarsaVik.GamePlay;
using GarsaVik.Asset;


/// <summary>
/// This class will handle all the expanded leader board items.
/// Attach this element to leader board expanded items to get the data.
/// Atleast need to have avathar,Name,Score and Pays on this class.
/// Depends on other properties.
/// </summary>
public class LeaderBoardExpandedItemHandler : AssetParser 
{
    #region Component of the Class
	[System.Serializable]
	public class ExpandedLeaderItems
	{
		public UILabel Rank;
		public UILabel Name;
		public UILabel Score;
		public UILabel Accuracy;
		public UILabel Level;
		public UILabel Pays;
		public UISprite ItemBg;
		public LazyLoader Avathar;
        public UILabel CurrencyCode;
        /// <summary>
        /// Hex colour applied first as the background. The index and current-user rules may then
        /// replace it.
        /// </summary>
        [HideInInspector]
        public string ColorBgEvenOdd;
	}
    #endregion

    #region Member States
    public ExpandedLeaderItems _leaderItems;
    [HideInInspector]
    public bool isMoneyLineItem = false;
	#endregion

	#region Private methods

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
	
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update () {
	
	}
	#endregion

    #region Override Methods
    public override void SetAsset<T> (T target, params object[] dataList)
    {
		if(target == null || dataList == null || dataList.Length == 0)
        {   
 			throw new System.ArgumentNullException();
 
        }
        
        //Set the background color of the item and append color code to all the data.
		_leaderItems.ItemBg.color = PickitUtils.HexToColor(_leaderItems.ColorBgEvenOdd);

		string currencyCode = string.Empty;
        for(int i = 0; i < dataList.Length; i++)
        {
            object item  = dataList[i];
            if(item == null)
                continue;
			//Currency Code 
			if(item is string)
			{
				currencyCode = item as string;
			}
            if(item is bool)
            {
                isMoneyLineItem = (bool)item;
                if(isMoneyLineItem)
                {
                    _leaderItems.Rank.color =  Color.green;
                    _leaderItems.Pays.color = Color.green;
                }
                else
                {
                    _leaderItems.Rank.color = Color.red;
                    _leaderItems.Pays.color = Color.red;
                }
            }
			// Odd and even indices get two different fixed backgrounds, which alternates the rows.
			if(item is int)
			{
				if(IsOdd((int)item))
				{
					_leaderItems.ItemBg.color = PickitUtils.HexToColor("292929FF");
				}
				else
				{
					_leaderItems.ItemBg.color = PickitUtils.HexToColor("3A3A3AFF");
				}
			}            
            if(item is GameLeaders)
			{
				GameLeaders leader = item as GameLeaders;
				if(!string.IsNullOrEmpty(leader.imgurl) && _leaderItems.Avathar != null)
				{
					_leaderItems.Avathar.SetAsset<LeaderBoardExpandedItemHandler>(this,Constants.GetS3Path(Constants.S3PATH.Avatar) + leader.imgurl);
				}
				//set Name 
				if(!string.IsNullOrEmpty(leader.name))
				{
                    // The current user's row shows the localized TEXT_YOU label and a highlight
                    // background instead of the wrapped name, but only when the entry has a
                    // non-empty name.
                    if(leader.currentuser)
                    {
                        _leaderItems.Name.text = Localization.Get("TEXT_YOU");
						_leaderItems.ItemBg.color = PickitUtils.HexToColor("0084F3FF");
                    }
					else
					{

						_leaderItems.Name.text = PickitUtils.WrapText (leader.name,11);
					}
					
				}
				//set Score value
				if(!string.IsNullOrEmpty(leader.score))
				{
					_leaderItems.Score.text = leader.score;
				}
				//Rank
				if(!string.IsNullOrEmpty(leader.rank))
				{
					_leaderItems.Rank.text = leader.rank;
				}
				//Pays
				_leaderItems.Pays.text = (currencyCode != string.Empty)?currencyCode+leader.pays : leader.pays;
			}
			// PlayerRank entries always overwrite score and rank, formatting the score through
			// ConvertWesternFormat. They set pays only when PriceAmount is present.
			if(item is PlayerRank)
			{
				PlayerRank leader = item as PlayerRank;
				if(!string.IsNullOrEmpty(leader.ImgUrl) && _leaderItems.Avathar != null)
				{
					_leaderItems.Avathar.SetAsset<LeaderBoardExpandedItemHandler>(this,leader.imgurl);
				}
				//set Name 
				if(!string.IsNullOrEmpty(leader.DispName))
				{
					_leaderItems.Name.text = PickitUtils.WrapText (leader.DispName,11);
				}
				//set Score value
					_leaderItems.Score.text = PickitUtils.ConvertWesternFormat(leader.Score);
				//Rank
					_leaderItems.Rank.text = leader.Rank.ToString();
				//Pays
                if(leader.PriceAmount != null)
				    _leaderItems.Pays.text = (currencyCode != string.Empty)?currencyCode+leader.PriceAmount : leader.PriceAmount;
                // Current-user styling runs after name, score and rank are set, so it overrides
                // the wrapped name and their colours.
                if(leader.IsCurrentUser)
                {
					_leaderItems.ItemBg.color = PickitUtils.HexToColor("0084F3FF");
                    _leaderItems.Name.text = Localization.Get("TEXT_YOU");
                    _leaderItems.Name.color = Color.white;
                    _leaderItems.Score.color = Color.white;
                }
			}
        }
    }
	/// <summary>
	/// A non-zero remainder counts as odd, so negative odd values qualify too; for example, -3 % 2
	/// is -1.
	/// </summary>
	private bool IsOdd(int value)
	{
		return value%2!=0;
	}
    /// <summary>
    /// SetData, Reset and DeInit are empty overrides; all the work happens in SetAsset.
    /// </summary>
    public override void SetData (UnityEngine.MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
	}
    public override void Reset ()
    {
	}
    public override void DeInit ()
    {
	}
    #endregion
}
