/*
 * Builds the expanded leaderboard pop-up and closes it. SetAsset stores the opening
 * AbstractLeaderBoard. For each GameLeaderBoardResponse in the data list, it adds one row per rank
 * to the content table, with a money-line separator at index mlindex, the same placement rule the
 * short board uses. Onclickclose re-enables the owning board's menuButton and destroys the
 * pop-up's game object.
 */
using UnityEngine;
using GarsaVik.GamePlay;
using GarsaVik.Asset;

public class SoccerLeaderBoardExpandedHandler : GarsaVik.Asset.AssetParser
{
    #region Compoennt class
    [System.Serializable]
    public class ScoreTrackPopupComponents
    {
        public UIButton CloseButton;
        public UITable ContentTable;
        public GameObject LeaderBoardItemPrefab;
        public GameObject LeaderBoardItemPrefabEmbedded;
        public GameObject MoneyLine;
    }
    #endregion

    #region Member variables
    public ScoreTrackPopupComponents _SoccerScoreTrack;
    /// <summary>
    /// Set from the SetAsset target. Onclickclose reads its menuButton, so the target must be the
    /// AbstractLeaderBoard that opened the pop-up.
    /// </summary>
    private AbstractLeaderBoard leaderBoardMenuButtonHandler;
	#endregion

	#region MonoBehaviourFunctions
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	#endregion
    #region Member functions
    public void Onclickclose()
    {
        leaderBoardMenuButtonHandler.menuButton.isEnabled = true;
        NGUITools.Destroy(this.gameObject);        
    }
	#endregion
	
	#region Abstract Function
    public override void SetAsset<T> (T target, params object[] dataList)
    {
		if(target == null || dataList == null || dataList.Length == 0)
        {
			throw new System.ArgumentNullException();
        }
        leaderBoardMenuButtonHandler = target as AbstractLeaderBoard;

        for(int i = 0; i < dataList.Length; i++)
        {
            object item  = dataList[i];
            if(item == null)
                continue;
            if(item is GameLeaderBoardResponse)
            {
                GameLeaderBoardResponse lbRes = item as GameLeaderBoardResponse;
                bool showMonyline = true;
                GameObject lebderBoardItem = null;
                for(int j = 0; j < lbRes.ranks.Count; j++)
                { 
                    if(lbRes.mlindex == j )
                    {
                        GameObject moneyLineItem = null; 
                        moneyLineItem = NGUITools.AddChild(_SoccerScoreTrack.ContentTable.gameObject,_SoccerScoreTrack.MoneyLine);
                        // The MoneyLine prefab must carry a LeaderBoardExpandedItemHandler, whose
                        // currency label receives the response's currency symbol.
                        moneyLineItem.GetComponent<LeaderBoardExpandedItemHandler>()._leaderItems.CurrencyCode.text = lbRes.cs;
                        showMonyline = false;
                    }
                    
                    lebderBoardItem = NGUITools.AddChild(_SoccerScoreTrack.ContentTable.gameObject, _SoccerScoreTrack.LeaderBoardItemPrefab);
                    // Arguments go in the order currency, index, money-line flag, rank entry. The
                    // order matters to an order-dependent row handler such as
                    // LeaderBoardExpandedItemHandler, which needs the currency before the entry.
                    // For example, with mlindex 1, row 0 gets true and rows from 1 on get false.
                    lebderBoardItem.GetComponent<AssetParser>().SetAsset<SoccerLeaderBoardExpandedHandler>(this,lbRes.cs,j,showMonyline,lbRes.ranks[j]);
                }
                // An mlindex equal to the rank count adds the separator after the last row.
                if(lbRes.mlindex == lbRes.ranks.Count)
                {
                    GameObject moneyLineItem = null; 
                    moneyLineItem = NGUITools.AddChild(_SoccerScoreTrack.ContentTable.gameObject,_SoccerScoreTrack.MoneyLine);
                    moneyLineItem.GetComponent<LeaderBoardExpandedItemHandler>()._leaderItems.CurrencyCode.text = lbRes.cs;
                    showMonyline = false;
                }

            }
        }
    }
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
