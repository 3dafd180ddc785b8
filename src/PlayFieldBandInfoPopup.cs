/*
 * Popup that shows one band's title and description, and destroys itself when closed.
 */
using UnityEngine;

public class PlayFieldBandInfoPopup : MonoBehaviour {
	public UILabel _title;
	public UILabel _description;
	public UIButton _close;

	private void Start(){
		_description.ProcessText ();
	}

	public void OnClickClose(){
		NGUITools.Destroy (this.gameObject);
	}
}
