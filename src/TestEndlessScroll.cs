/*
 * Adds one item to an NGUI wrapped grid shortly after start. AsyncLoad waits Framerate (5) frames,
 * then calls AddItem once. AddItem clones the prefab under the grid and names it "Pick N". Over
 * the next three frames it re-sorts and wraps the grid, then resizes the scroll view's items.
 */
using UnityEngine;
using System.Collections;

public class TestEndlessScroll : MonoBehaviour 
{
	public GameObject _gScrollView;
	public GameObject _gGrid;
	public GameObject _pItem;

	private int mI_ItemCount = 1;

	private int Framerate = 5;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("AsyncLoad");

	}

	[ContextMenu ("AddItem")]
	void AddItem()
	{
		GameObject pObj = NGUITools.AddChild (_gGrid, _pItem);
		pObj.name =	"Pick " + mI_ItemCount;
		mI_ItemCount ++;
		StartCoroutine ("DealyedAdd");
	}

	IEnumerator DealyedAdd()
	{
		yield return null;
		_gGrid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		yield return null;
		_gGrid.GetComponent<UIWrapContent>().WrapContent();
		yield return null;
		_gScrollView.GetComponent<UIEndlessScrollView>().UpdateScrollItems();

	}

    IEnumerator AsyncLoad()
    {
        // The outer loop runs once, so exactly one item is added.
        for( int i= 0; i < 1 ; i++)
        {
        	for(int j = 0; j < Framerate; j++)
        	{
        		yield return null;
        	}
	   	   AddItem();
        }
	}
}
