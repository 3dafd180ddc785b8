/*
 * Colours a scroll indicator sprite grey when the last child under ChildParent has an ID at or
 * beyond endID, and with the default colour otherwise. The check runs at Start and after every
 * drag.
 */
using UnityEngine;
using GarsaVik.Pagination;
using GarsaVik.Pagination.Internal;


public class ScrollIconFeatures : MonoBehaviour
{

    [SerializeField]
    private UIScrollView UIScrollView;

    [SerializeField]
    private Transform ChildParent;

    [SerializeField]
    private UISprite _UISprite;

    /// <summary>
    /// Starts at -1, so every ID counts as the end until SetEndID is called.
    /// </summary>
    [SerializeField] 
    private int endID = -1;

    [SerializeField]
    private Color _DefaultColor; 

    [SerializeField]
    private Color _DisableColor = Color.grey ; 
    public void SetEndID(int pEndID)
    {
        endID = pEndID;
    }

	private void Start () {
        // Assigning replaces any handler already set on onDragFinished.
        UIScrollView.onDragFinished = OnScrollEnd; 
        OnScrollEnd(); 
	}
	
    public void OnScrollEnd()
    {
        if (ChildParent.childCount > 0)
        {
            // Uses the last child in hierarchy order. A PaginationItem ID is read first and a
            // ScrollIconID otherwise; with neither, the colour stays unchanged.
            GameObject wObject = ChildParent.GetChild(ChildParent.childCount - 1).gameObject;
            if (wObject.GetComponent<PaginationItem>())
            {
                PaginationItem pageItem = wObject.GetComponent<PaginationItem>();
                // For example, with endID 19 a last item with ID 19 greys the icon, while ID 10
                // restores the default colour.
                if (pageItem.GetItermID() >= endID)
                {
                    SetColor(_DisableColor);
                    
                }
                else
                {
                    SetColor(_DefaultColor); 
                }

            }
            else if (wObject.GetComponent<ScrollIconID>())
            {
                ScrollIconID iconID = wObject.GetComponent<ScrollIconID>();
                if (iconID.GetID() >= endID)
                {
                    SetColor(_DisableColor); 
                    
                }
                else
                {
                    SetColor(_DefaultColor); 
                }
            }
        }
    }
    private void SetColor(Color pColor)
    {
        _UISprite.color = pColor; 
    }


}
