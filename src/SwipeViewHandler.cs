/*
 * Runs a swipeable carousel of slides with a matching row of page indicators and prev/next
 * buttons. AddItem builds one slide and one page per SwipeItem, ordered by Oid. Refresh must
 * follow to lay out both tables, hook the centering callback and bind the buttons. Whenever a
 * slide becomes centered, ViewSelected moves the page indicator, updates which buttons are usable
 * and notifies the registered listener and delegate. Reset clears both tables and blocks selection
 * callbacks until the next Refresh.
 */
using UnityEngine;

public class SwipeViewHandler : MonoBehaviour {
		public UITable _tableSwipeView;
		public GameObject _prefabScrollItem;
		public UICenterOnChild _centeronChild;
		public UIButton _btnPrev;
		public UIButton _btnNext;
		public UITable _tablePage;
		public GameObject _prefabPageItem;
		public AudioClip _incSound;
		public AudioClip _decSound;
		
		private GameObject selectedItemGo;
		private ISwipeViewListener swipeViewListener;
		private SwipeViewListenerDelegate swipeViewDelegate;
		/// <summary>
		/// Set by Reset and cleared by Refresh; while true, centering callbacks are ignored so
		/// slides that are being destroyed are not selected.
		/// </summary>
		private bool mIsReset=false;
		
		public void RegisterSwipeListener(ISwipeViewListener listener){
				swipeViewListener = listener;
		}
	
		public void RegisterSwipeListener(SwipeViewListenerDelegate listener){
				swipeViewDelegate = listener;
		}
		
		#region Add item in both Swipe and Page Table
		public void AddItem(SwipeItem swipeItem)
		{			 
				if (swipeItem != null && _tableSwipeView != null) {
						GameObject obj = NGUITools.AddChild(_tableSwipeView.gameObject, _prefabScrollItem);
						
						// Name the slide to the respective OId
						// Else Eras would not return the correct current index
						if(swipeItem.Oid > 0){
								obj.name = ""+swipeItem.Oid;
								// Oid is 1-based: Oid 3 goes to sibling index 2, while items
								// without a positive Oid stay where they were added, at the end.
								obj.transform.SetSiblingIndex(swipeItem.Oid - 1);
						}
						
						// Set field in swipe view
						GarsaVik.Asset.AssetParser parser = obj.GetComponent<GarsaVik.Asset.AssetParser>();
						// The slide prefab must carry an AssetParser, which receives this handler
						// and the SwipeItem.
						parser.SetAsset(this, swipeItem);
						
						// Set field in page view
						if(_tablePage != null){
							// Each slide gets a page at the same position, so SetPage can find it
							// by the slide's sibling index.
							GameObject page = NGUITools.AddChild(_tablePage.gameObject, _prefabPageItem);
							
							// Name the page to the respective OId
							if(swipeItem.Oid > 0){
								page.name = "" + swipeItem.Oid;
								page.transform.SetSiblingIndex(swipeItem.Oid - 1);
							}
						}
				}
		}
		
		/// <summary>
		/// Needs a centered slide, because selectedItemGo is used without a check; turning on
		/// recomputes the button states so the ends stay locked, and the slide's BoxCollider is
		/// toggled with the buttons.
		/// </summary>
		public bool EnableControls{
				set{
						_btnNext.isEnabled = value;
						_btnPrev.isEnabled = value;
			
						BoxCollider childDragTrigger = selectedItemGo.GetComponent<BoxCollider>();
						childDragTrigger.enabled = value;
						
						if(value)
							EnableOrDisableNextAndPrevNavigation(selectedItemGo.transform);
				}
		}
		#endregion
		
		public void Refresh()
		{
				mIsReset = false;
			
				if (_tableSwipeView != null) {
						_tableSwipeView.Reposition ();
				}
				if (_tablePage != null) {
						_tablePage.Reposition ();
				}
				
				#region Page Indication
				if(_centeronChild != null)
				{		
						// Centering any slide, by drag or by the buttons, is reported through
						// ViewSelected; Recenter snaps to the nearest slide so that a first
						// selection happens.
						_centeronChild.onCenter = ViewSelected;
						_centeronChild.Recenter();
				}
				
				#region Previous Button Events
				if (_btnPrev != null)
				{
						// AttachTo removes an equal handler before putting this one first, so
						// repeated calls to Refresh do not stack handlers on the buttons.
						EventDelegate prevEvent = new EventDelegate (this, "OnClickPrev");
						prevEvent.AttachTo (_btnPrev.onClick);
				}
				#endregion
				
				#region Next Button Events
				if (_btnNext != null)
				{
						EventDelegate nextEvent = new EventDelegate (this, "OnClickNext");
						nextEvent.AttachTo (_btnNext.onClick);
				}
				#endregion
				#endregion
		}
		
		public void Reset()
		{
				mIsReset = true;
			
				if(_tableSwipeView != null)
				{
						NGUITools.DestroyChildren(_tableSwipeView.transform);
						_tableSwipeView.Reposition ();
				}
				if(_tablePage != null)
				{
						NGUITools.DestroyChildren(_tablePage.transform);
				}
		}
	
		private void ViewSelected(GameObject go){			
				// Ignores callbacks fired while the tables are being cleared.
				if (mIsReset) {
						return;	
				}
				
				if (selectedItemGo != null) {
						// Re-centering the same slide changes nothing; otherwise the old page
						// indicator is switched off before the new one is switched on.
						if (selectedItemGo.GetInstanceID () == go.GetInstanceID ()) {
								return;
						}
						SetPage (selectedItemGo.transform.GetSiblingIndex (), false);
				} 
				
				EnableOrDisableNextAndPrevNavigation (go.transform);
						
				selectedItemGo = go;
				SetPage (go.transform.GetSiblingIndex (), true);
		
		
				// pass index to all other controls	
				if (swipeViewListener != null) {
						// The listener receives the slide object, while the delegate is only told
						// that the selection changed.
						swipeViewListener.SelectedItem (go);
				}
				
				// call delegate
				if (swipeViewDelegate != null) {
						swipeViewDelegate ();
				}
		}
		
		/// <summary>
		/// Valid only after a slide has been centered, and the slide must carry a SwipeItemHandler.
		/// </summary>
		public object SelectedItem{
				// return the controller linked in Swipeable Item component
				get{
						return selectedItemGo.GetComponent<SwipeItemHandler>().SwipeItemInfo;
				}
		}
		
		public void OnClickPrev(){
				if (selectedItemGo != null) {
						if( SoundManager.instance != null && _decSound != null ){
							SoundManager.instance.PlaySingle(_decSound);
						}
						
						int indx = selectedItemGo.transform.GetSiblingIndex();
						// On the first slide this would ask for child -1, so it depends on the
						// prev button being disabled there; selectedItemGo itself changes through
						// ViewSelected when the centering callback fires.
						Transform t = _tableSwipeView.gameObject.transform.GetChild(indx-1);
						
						_centeronChild.CenterOn(t);
						EnableOrDisableNextAndPrevNavigation(t);
				}
		}
		
		public void OnClickNext(){	
				if (selectedItemGo != null) {
						if( SoundManager.instance != null && _incSound != null ){
							SoundManager.instance.PlaySingle(_incSound);
						}
						int indx = selectedItemGo.transform.GetSiblingIndex();
						// Likewise depends on the next button being disabled on the last slide.
						Transform t = _tableSwipeView.gameObject.transform.GetChild(indx+1);
						
						_centeronChild.CenterOn(t);
						
						EnableOrDisableNextAndPrevNavigation(t);
						
				}		
		}
		
		public void SetLastItem()
		{
				if (selectedItemGo != null) {
						int indx = selectedItemGo.transform.GetSiblingIndex();
						// Centers on the final child, whichever slide is selected now.
						Transform t = _tableSwipeView.gameObject.transform.GetChild(_tableSwipeView.GetChildList().Count-1);

						_centeronChild.CenterOn(t);

						EnableOrDisableNextAndPrevNavigation(t);

				}
		}

		/// <summary>
		/// Switches the PlayfieldTypePagination indicator of the page at index on or off; nothing
		/// happens while the page table is empty.
		/// </summary>
		private void SetPage(int index, bool isSet){
				if (_tablePage !=  null && _tablePage.transform.childCount > 0) {
						Transform page = _tablePage.transform.GetChild(index);
						if(page != null){
								page.GetComponent<PlayfieldTypePagination>().EnableIndication = isSet;
						}
				}
		}
		
		/// <summary>
		/// Sets both buttons from the slide's position: with three slides, index 0 leaves only next
		/// on, index 1 turns both on and index 2 leaves only prev on; a single slide turns both
		/// off.
		/// </summary>
		private void EnableOrDisableNextAndPrevNavigation(Transform t){
				if (t != null) {
						int currentIndx = t.GetSiblingIndex();
						
						// if first item 
						if( currentIndx == 0)
								_btnPrev.isEnabled = false;
						
						// if last item
						if((currentIndx+1) ==_tableSwipeView.gameObject.transform.childCount)
								_btnNext.isEnabled = false;
						
						// if first item is currently not the viewed
						if(currentIndx > 0) 
								_btnPrev.isEnabled = true;
						
						if(currentIndx < (_tableSwipeView.gameObject.transform.childCount-1) )
								_btnNext.isEnabled = true;
				}
		}
}
