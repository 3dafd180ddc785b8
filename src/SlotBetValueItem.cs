/*
 * Bet-value list entry that shows an upper-cased label and remembers its position in the list,
 * both supplied through SetAsset.
 */
using GarsaVik.Asset;
using UnityEngine;

public class SlotBetValueItem : AssetParser {

	#region PROPERTIES
	
	//Bet Labels and buttons
	public CustomLabel _BetValueItem;
    /// <summary>
    /// int.MinValue marks that no index has arrived yet.
    /// </summary>
    int mIndex = int.MinValue;
	#endregion

    #region READ-ONLY PROPERTIES
    public int Index
    {
        get
        {
            return mIndex;
        }
    }
    #endregion

    #region LOADER PARSE METHODS

    public override void SetAsset<T>(T target, params object[] dataList)
    {
        // Only a two-entry list is read: entry 0 is the label string and entry 1 is the int index.
        // A list of any other length changes nothing.
        if (dataList != null && dataList.Length == 2)
        {
            if (dataList[0] is string){
                FillCustomLabel(_BetValueItem, dataList[0] as string, LabelCasing.Upper);
            }

            if (dataList[1] is int){
                mIndex = (int)dataList[1];
            }
        }
    }

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {

    }

	public override void Reset(){
		
	}

	public override void DeInit(){
		
	}
	#endregion
}
