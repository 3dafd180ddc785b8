#region
using UnityEngine;
#endregion

/// <summary>
/// @ module:      AbstractSymbolHandler
/// @ description: AbstractSymbolHandler contains common code for symbol implementation.
/// @ date:        14-May-2013
/// </summary>
public abstract class AbstractSymbolHandler : GarsaVik.Asset.AssetParser, ISymbol
{
	protected  GarsaVik.Casino.Slot.Symbol symbol;
	private string id;

	/*
 	* @ method      : Start
 	* @ description : To initialise the view
 	* @ return      : nil
 	* */
	private void Start ()
	{
	}

	/*
	 * @ method      : Update
	 * @ description : To update the view
	 * @ return      : nil
	 * */
	private void Update ()
	{      
	}

	public Vector3 GetLocalPosition ()
	{
		return gameObject.transform.localPosition;
	}
	
	#region ISymbol implementation

	/*
	 * @ method      :  Blur
	 * @ description :  inteface setter method to set the blur of symbol
	 * @ pram        : bool 
	 * @ return      : nil
	 * */
	public abstract bool Blur {
		set;
	}

	/*
	 * @ method      :  getId
	 * @ description :  inteface getter method to get the id of symbol
	 * @ pram        : nil 
	 * @ return      : string
	 * */
	public string Id {
		get {
			return symbol.SymbolId;
		}
	}
	#endregion
}
