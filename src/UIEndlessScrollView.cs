/*
 * NGUI scroll view that sizes its child items to the panel's view. It records the name of the
 * child last centered by UICenterOnChild as PageID, with the previous one in LastPageID. Start
 * optionally resizes the items, hooks drag start and stop logging, and wires the centering
 * callback.
 */
using UnityEngine;


public class UIEndlessScrollView : UIScrollView
{
	public string PageID
	{
		get; set;
	}

	public string LastPageID
	{
		get; set;
	}


	public UIWrapContent _WrapContent;
	public UICenterOnChild _CentreOnChild;
	public Transform _CenterTo;
	public bool _bCanResize;
	public bool _bDoesParentIsAnEmptyHolder;
	public bool _bResizeWithAspectRatio = true;

	void Start()
	{
		if ( _bCanResize ) 
		{
			UpdateScrollItems ();
		}

		// Initialize callbacks
		onDragStarted = OnScrollBegin;
		onStoppedMoving = OnScrollEnd;

		if (_WrapContent == null) 
		{
			Debug.Log ("Assign the Wrapcontent component");
		}

		if (_CentreOnChild == null) 
		{
			Debug.Log ("Assign the CentreOnChild component");
		} 
		else 
		{
			_CentreOnChild.onCenter = OnItemCentered;
		}

	}

	[ContextMenu ("Resize")]
	public void UpdateScrollItems()
	{
		UIDragScrollView[] uids = transform.GetComponentsInChildren<UIDragScrollView> (true);

		Debug.Log(uids.Length);

		Vector2 pViewSize = transform.GetComponent<UIPanel>().GetViewSize();
		
		Debug.Log (pViewSize);
		
		// Wrap-content spacing becomes the panel width, so each item takes one full view width.
		_WrapContent.itemSize = (int)pViewSize.x;
		
		// Empty-holder mode scales the items instead of resizing their widgets. The ratio comes
		// from the first item's BoxCollider2D only: a 1080x1920 view over a 540x960 collider gives
		// (2, 2). In aspect mode the y ratio is used for both axes. Each collider is then set to
		// the view size.
		if(_bDoesParentIsAnEmptyHolder && uids.Length > 0)
		{
			Vector2 widgetsize = uids[0].transform.GetComponent<BoxCollider2D>().size;
			
			Debug.Log ("WidgetSize : " + widgetsize);
			
			Vector2 ratio = new Vector2(pViewSize.x/widgetsize.x, pViewSize.y/widgetsize.y);
			
			Debug.Log ("Ratio : " + ratio);
			
			
			Vector3 v3 = Vector3.one;
			
			if(_bResizeWithAspectRatio)
			{
				v3.Set(ratio.y, ratio.y, 1);
				
			}
			else
			{
				v3.Set(ratio.x, ratio.y, 1);
			}
			
			for( int i=0; i < uids.Length; i++ )
			{
				uids[i].transform.localScale = v3;
				uids[i].transform.GetComponent<BoxCollider2D>().size = pViewSize;
			}
		}
		else
		{
			// Otherwise every item's UIWidget is set to the view size, truncated to whole pixels.
			for( int i=0; i < uids.Length; i++ )
			{
				uids[i].transform.GetComponent<UIWidget>().SetDimensions((int)pViewSize.x, (int)pViewSize.y);
			}
		}
		
		
	}

	void OnScrollBegin()
	{	
		
		Debug.Log ("Scroll Begin");
	}
	
	void OnScrollEnd()
	{
		Debug.Log ("Scroll End");
		
	}
	
	void OnItemCentered(GameObject pObj)
	{
		
		// A null centered object leaves both page IDs unchanged.
		if( pObj == null )
		{
			return;
		}
		
		// The old page must be shifted into LastPageID before PageID is overwritten.
		LastPageID = PageID;
		PageID = pObj.name;
		
		Debug.Log( "Cur Item Name : " + PageID);
		Debug.Log( "Last Item Name : " + LastPageID);
		
	}

	[ContextMenu ("Switch")]
	void SwitchToItem()
	{
		if( _CenterTo != null )
		{
			// Centers on the child assigned as _CenterTo in the inspector; with none assigned,
			// nothing happens.
			centerOnChild.CenterOn( _CenterTo );
		}
	}

	public void SwitchToItem(Transform pObj)
	{
		if( pObj != null )
		{
			centerOnChild.CenterOn( pObj );
		}
	}
}
