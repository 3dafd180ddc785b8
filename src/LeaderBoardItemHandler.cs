/*
 * Fills a short-leaderboard row, or the leaderboard menu item, from a GameLeaderBoardResponse and
 * wires its menu button to open the expanded board. SetAsset takes the owning ILeaderBoard as
 * target and reads dataList by position. Position 0 holds the response, position 1 an optional
 * money-line flag that colours the header sprite, and position 2 an optional rank index that
 * defaults to 0. A click on the menu button calls back into the stored ILeaderBoard with the
 * response's userGameId.
 */
using UnityEngine;
using System;
using GarsaVik.GamePlay;
using GarsaVik.Asset;

/// <summary>
/// This class will handle all the short leader boards.
/// Attach this element to leader board short items to get the data from LeaderBoard Manager Components.
/// Atleast need to have playerName and score on this class.
/// </summary>
public class LeaderBoardItemHandler : AssetParser 
{
	#region GarsaVik Component class
	[System.Serializable]
	public class LeaderBoardItemComponents
	{
        public UI2DSprite PlayerHeadShotAvatar;
        public UILabel PlayerName;
        public UILabel PlayerScore;
        public UILabel PlayerRank;
        public UILabel CurrencySymbol;
        public UIButton LeaderBoardMenu;
        public UISprite HeaderLeaderItemSprite;
	}
	#endregion

	#region GarsaVik Member variables
    
	public LeaderBoardItemComponents _leaderBoardComponents;
	/// <summary>
	/// Stored by SetAsset and used by OnClickLeaderMenu, so SetAsset must run before the button is
	/// clicked.
	/// </summary>
	private ILeaderBoard leaderBoardHandler;
    [HideInInspector]
    public bool isMoneyLineItemHeader = false;
    #endregion

    #region IAsset Abstracted functions.
    /// <summary>
    /// Sets the asset.
    /// Attaches the Game Leader Board response to the leader board components.
    /// </summary>
    /// <param name="target">Target. It should ILeaderBoard Interface</param>
    /// <param name="dataList">Data list.</param>
    public override void SetAsset<T> (T target, params object[] dataList)
    {
		if(target == null || dataList == null || dataList.Length == 0)
        {
			throw new System.ArgumentNullException();
        }
        // A target that does not implement ILeaderBoard is rejected, because OnClickLeaderMenu
        // calls back through that interface.
        if(!(target is ILeaderBoard))
        {
			throw new System.InvalidCastException();
        }
        // Element 1 must be a bool when present. AbstractLeaderBoard passes its showMoneyLine flag
        // here for table rows, while the menu item receives only the response and keeps its header
        // colour.
        if(dataList.Length>1 && dataList[1] != null)
        {
            isMoneyLineItemHeader = (bool)dataList[1];
            if(isMoneyLineItemHeader)
            {
                _leaderBoardComponents.HeaderLeaderItemSprite.color = PickitUtils.HexToColor("25AC5BFF");
            }
            else
            {
                _leaderBoardComponents.HeaderLeaderItemSprite.color = Color.red;
            }
        }
        leaderBoardHandler = target as ILeaderBoard;
		int index = 0;
		// Index 2 is read only when the list holds a third element. Any index
		// is also assumed to be within data.ranks.
		if(dataList.Length > 2 && dataList[2] != null)
		{
			index = (int)dataList[2];
		}
        // Only a GameLeaderBoardResponse at position 0 fills anything; other types leave the row
        // untouched.
        if(dataList[0] != null && dataList[0]!= null && dataList[0] is GameLeaderBoardResponse)
        {
            GameLeaderBoardResponse data = dataList[0] as GameLeaderBoardResponse;
            if(data.cs != null && _leaderBoardComponents.CurrencySymbol != null)
            {
                _leaderBoardComponents.CurrencySymbol.text = data.cs;
            }
            // Each label is written only when its component is assigned and the value is
            // non-empty, so missing fields keep the prefab's text.
            if(!string.IsNullOrEmpty(data.ranks[index].score) && _leaderBoardComponents.PlayerScore != null)
            {
                _leaderBoardComponents.PlayerScore.text = data.ranks[index].score;
            }
            if(!string.IsNullOrEmpty(data.ranks[index].rank) && _leaderBoardComponents.PlayerRank != null)
            {
                _leaderBoardComponents.PlayerRank.text = data.ranks[index].rank;
            }
            if(!string.IsNullOrEmpty(data.ranks[index].name) && _leaderBoardComponents.PlayerName != null)
            {
                if(data.ranks[index].currentuser)
                {
                    _leaderBoardComponents.PlayerName.text = Localization.Get("TEXT_YOU");
                }
                else
                    _leaderBoardComponents.PlayerName.text = PickitUtils.WrapText (data.ranks[index].name,9);
            }

            if(data.ranks[index].imgurl != null && _leaderBoardComponents.PlayerHeadShotAvatar != null)
            {
                LazyLoader AvtarImg = _leaderBoardComponents.PlayerHeadShotAvatar.GetComponent<LazyLoader>();
                if(AvtarImg != null)
                {
					AvtarImg.SetAsset<LeaderBoardItemHandler>(this, Constants.GetS3Path(Constants.S3PATH.Avatar) + data.ranks[index].imgurl);
                }
            }
            // EventDelegate binds OnClickLeaderMenu by name and exposes its parameters, so
            // parameters[0] is userGameId. Renaming that method or changing its parameters breaks
            // this binding.
            EventDelegate onClickEvent = new EventDelegate(this, "OnClickLeaderMenu");
            onClickEvent.parameters[0].value = data.userGameId;
            if(_leaderBoardComponents.LeaderBoardMenu != null) {
                MonoBehaviorExt.AttachTo(onClickEvent,_leaderBoardComponents.LeaderBoardMenu.onClick);
            }
        }
	}
    public override void SetData (UnityEngine.MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {}
    public override void Reset ()
    {}
    public override void DeInit ()
    {
        
    }
    #endregion

    #region Interface delegate UI Button enents
    /// <summary>
    /// Requests the expanded board with this row's menu button, which UpdateLeaderBoard stores as
    /// viewAll and disables while the expanded request runs.
    /// </summary>
    public void OnClickLeaderMenu(string userGameId)
    {

        leaderBoardHandler.UpdateLeaderBoard(userGameId,false,_leaderBoardComponents.LeaderBoardMenu);
    }

    #endregion
}
