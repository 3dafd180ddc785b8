/*
 * Drives a retry popup: SetAsset takes an IRetryPlayField target and a RetryInfo to label the
 * buttons, and the click methods pass the choice back to that target. Retry also closes the popup,
 * while going to the lobby leaves it open.
 */
using UnityEngine;
using GarsaVik.Asset;
using System;

public class RetryPlayFieldHandler: AssetParser {

	public RetryControls _retryControls;
	IRetryPlayField retryHandler;

	[Serializable]
	public class RetryControls{

		public UILabel lblRetry;
		public UILabel lblExitFromGame;
		public UILabel lblDesc;
	}

	void Start(){
	}

	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if (target == null || dataList == null || dataList.Length <= 0) {
			throw new ArgumentNullException ();
		}
		if (!(target is IRetryPlayField)) {
			throw new InvalidCastException ();
		}
		retryHandler = (target as IRetryPlayField);
		for (int iter = 0; iter < dataList.Length; iter++) {
			object obj = dataList [iter];
			if(obj == null)
				continue;
			if (obj is RetryInfo) {
				RetryInfo retryInfo = obj as RetryInfo;
				// Empty texts leave the label's existing text in place.
				if (!string.IsNullOrEmpty (retryInfo.retryButtonText)) {
					_retryControls.lblRetry.text = retryInfo.retryButtonText;
				}
				if (!string.IsNullOrEmpty (retryInfo.exitFromGameText)) {
					_retryControls.lblExitFromGame.text = retryInfo.exitFromGameText;
				}
				if (!string.IsNullOrEmpty (retryInfo.retryDesc)) {
					_retryControls.lblDesc.text = retryInfo.retryDesc;
				}
			}
		}
	}

	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}

	public override void Reset ()
	{
	}

	public override void DeInit ()
	{
	}

	public void OnClickRetry(){

		// Without a prior SetAsset the handler is null, and the click only closes the popup.
		if (retryHandler != null) {
			retryHandler.Retry ();
		}
		OnClickClose ();
	}

	public void OnClickLobby(){

		// Unlike OnClickRetry, this leaves the popup open.
		if (retryHandler != null) {
			retryHandler.ExitFromGame ();
		}
	}

	public void OnClickClose() {
		
		NGUITools.Destroy (gameObject);
	}

}
