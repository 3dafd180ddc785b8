#region
using UnityEngine;
#endregion

/// <summary>
/// @ module:      AbstractReelHandler
/// @ description: AbstractReelHandler contains common code for reel implementation.
/// @ date:        14-May-2013
/// </summary>
public abstract class AbstractReelHandler : GarsaVik.Asset.AssetParser, IReel
{
	/*
	* @ method      :  SetData
	* @ description :  Setting data to reel
	* @ param       : text message
	* @ return      : nil
	* */
	public abstract override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null,object obj3 = null);
	
	/*
	* @ method      :  Reset
	* @ description :  To initialise AssetDB
	* @ return      : nil
	* */
	public abstract override void Reset ();

	/*
	* @ method      :  DeInit
	* @ description :  To initialise AssetDB
	* @ return      : nil
	* */
	public abstract override void DeInit ();

	/*
	 * @ method      :  ReelItem
	 * @ description :  inteface method to get the item in this reel
	 * @ pram        : nil
	 * @ return      : ISymbol
	 * */
	public abstract ISymbol ReelItem (int rowId);

	/*
	 * @ method      :  PaylineParent
	 * @ description :  inteface method to get the item for payline
	 * @ pram        : nil
	 * @ return      : GameObject
	 * */
	public abstract GameObject PaylineParent (int rowId);

	/*
	 * @ method      :  SymbolAnimationParent
	 * @ description :  inteface method to get the item for animation
	 * @ pram        : nil
	 * @ return      : GameObject
	 * */
	public abstract GameObject SymbolAnimationParent (int rowId);

	/*
	 * @ method      :  Spin
	 * @ description :  inteface method to start spin this reel
	 * @ pram        : nil
	 * @ return      : nil
	 * */
	public abstract void Spin ();
	
	/*
	 * @ method      :  Stop
	 * @ description :  inteface method to stop spin this reel with animation or immediately
	 * @ pram        :
	 *		param1   : int - middle index of symbol list given by server 
	 *		param2   : string - id of middle symbol
	 *		param3   : bool - anticipage if needed
	 *		param4   : bool - stop spin immediately
	 * @ return      : nil
	 * */
	public abstract void Stop (int mIndex, string symbolId, bool anticipate = false, bool stopImmediate = false);
	
	/*
	 * @ method      :  IsStopped
	 * @ description :  inteface method to get the status of spinning
	 * @ pram        : nil 
	 * @ return      : bool - spinning status
	 * */	  
	public abstract bool IsStopped ();

	/*
	 * @ method      :  IsReelItemCentered
	 * @ description :  inteface method to get the status of symbol middle, after stop
	 * @ pram        : nil 
	 * @ return      : bool - symbol middle status
	 * */	  
	public abstract bool IsReelItemCentered ();
	
	/*
	 * @ method      :  IsSymbolMatched
	 * @ description :  inteface method to get the status of symbol match after stop
	 * @ pram        : nil 
	 * @ return      : bool - symbol matched status
	 * */
	public abstract bool IsSymbolMatched ();
	
	/*
	 * @ method      :  Clear Animation
	 * @ description :  inteface method to clear animations on this reel
	 * @ pram        : nil 
	 * @ return      : nil
	 * */
	public abstract void ClearAnimation ();

	private void Start ()
	{

	}
	
	protected AbstractReelHandler () : base ()
	{
	}

	private void Update ()
	{
	}
}
