/*
 * Row of a paginated NGUI list. It finds its UIPanel and PaginationManager on its grandparent,
 * forwards clicks and presses with its data index, and reports when scrolling takes it out of
 * view.
 */
using UnityEngine;

public class PaginationItemSupportHandler : MonoBehaviour {

	public UILabel label;
	public UISprite backgroundSprite;
	public UIPanel panel;
	public PaginationManager listPopulator;
	public int itemNumber;
	public int itemDataIndex;
	public BoxCollider thisCollider;
	
	bool isVisible = true;
	
	void Start(){
		panel = transform.parent.parent.GetComponent<UIPanel>();
		listPopulator = transform.parent.parent.GetComponent<PaginationManager>();
	}
	
	void Update(){
		if (listPopulator != null) {
			// Visibility is rechecked only while the list has vertical momentum.
			if(Mathf.Abs(listPopulator.draggablePanel.currentMomentum.y)> 0f){
				CheckVisibilty();
			}
		}
	}
	
	public bool verifyVisibility(){
		
		return panel.IsVisible(backgroundSprite);
	}
	
	void OnClick() {
		if (listPopulator != null) {
			listPopulator.itemClicked(itemDataIndex);
		}
	}
	void OnDrag(Vector2 delta){
	}
	void OnPress(bool isDown) {
		if (listPopulator != null) {
			listPopulator.itemIsPressed(itemDataIndex , isDown);
		}

	}

	void CheckVisibilty() {
		bool visible = panel.IsVisible(backgroundSprite);
		// Only a change from visible to invisible is reported. Because isVisible starts true, a
		// row that is hidden at its first check reports once.
		if(visible != isVisible){
			isVisible = visible;
			if(!isVisible && listPopulator != null){
				StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
			}
		}
	}
}
