#region
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
#endregion
using Object = System.Object;

/// <summary>
/// @ module:      AbstractSlotGamePlayField
/// @ description: contains common code for slot play field.
/// @ date:        14-May-2013
/// </summary> 
public abstract class AbstractSlotGamePlayField : MonoBehaviour, ISlotGamePlayField
{
	#region PlayFieldComponents
	[System.Serializable]
	public class PlayFieldComponents
	{
		public UIGrid gridReels;
		public GameObject prefabReel;
	}
	#endregion

	public PlayFieldComponents _PlayFieldComponents; 

	/// <summary>
	/// One IReel per reel in the grid.
	/// </summary>
	protected List<IReel> mReels = new List<IReel>();

	/*
	 * @ method      :  SetPlayfieldActionListener
	 * @ description :  set listener inteface for this game play field
	 * @ param       :
	 *		param1   : IPlayFieldActionsListener
	 * @*/
	public abstract void SetPlayfieldActionListener (IPlayFieldActionsListener listener);
	
	/*
	 * @ method      :  FillPlayField
	 * @ description :  fill play field with given list of symbols
	 * @ param       :
	 *		param1   : list of symbols from server
 	 * @*/
	public abstract void FillPlayField<T>(T playfieldData);

	/*
	 * @ method      :  StartSpin
	 * @ description :  start to spin playfield to give rotational effect
	 * @ param       : nil
	 * @*/
	public abstract void StartSpin ();

	/*
	 * @ method      :  StopSpin
	 * @ description :  stops spinning with rotational effect
	 * @ param       :
	 *		param1   : slot result received from server
	 *		param2   : stop spin immediately
	 * @*/
	public abstract void StopSpin<T> (T spinResponse, bool stopImmediate);
	
	/*
	 * @ method      :  Show Payline
	 * @ description :  Show Payline on play field
	 * @ param       :
	 *		param1   : payline 
	 * @*/
	public abstract void ShowPaylines (int payline);

	/*
	 * @ method      :  ClearAnimations
	 * @ description :  Clear symbol animations on play field
	 * @ param       :
	 * @*/
	public abstract void ClearAnimations ();

	/*
	 * @ method      :  ParseSlotResults
	 * @ description :  Parse SlotResult
	 * @ param       :
	 * */
	private void ParseSlotResults ()
	{
	}

	/*
	 * @ method      :  ClearPlayField
	 * @ description :  Clear PlayField for another spin
	 * @ param       :
	 * @*/
	private void ClearPlayField ()
	{
	}



}
