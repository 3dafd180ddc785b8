/*
 * Shows soccer bet history with a drive drop-down. FillHistoryItems initializes or updates the
 * pagination and writes entries at consecutive indexes, then refreshes and hides the status
 * dialog. The chevron button toggles the drop-down and fills it from betHistoryDriveList the first
 * time it opens empty. OnDriveBtnClick on a new drive unhighlights the old row, relabels the
 * header, clears the table, closes the drop-down and requests that drive's history. Choosing the
 * current drive only closes the drop-down.
 */
using GarsaVik;
using SimpleJSON;
using UnityEngine;
using GarsaVik.Notifications;

public class SoccerBetHistory : AbstractSoccerHistory, IAbstractOnDriveSelect
{
	public UILabel _DriveLable;
	public GameObject _DriveDropDown;
	public UITable _DriveSelectionTable;
	public GameObject _DriveSelectPrefab;
	public TweenRotation _chevronTween;
	
	private BetHistoryDriveData mCurChosenDrive;
	private GameObject mLastSelectedItem;
	
	protected override void FillHistoryItems (BetHistoryData data)
	{
		if(!pagination.IsIniated){
			pagination.Init(this, data.PageData);
		}else{
			pagination.UpdatePageData(data.PageData);
		}
			
		// Entries are placed from the page's FromIndex on; FromIndex 20 with 10 entries fills
		// indexes 20 to 29.
		int i = data.PageData.FromIndex;
		if (data.BetHistoryList != null && data.BetHistoryList.history != null && data.BetHistoryList.history.Count > 0) {
			foreach (BetHistory item in data.BetHistoryList.history) {
				pagination.SetDataAt(i, -1, item, i);
				++i;
			}
		}
		
		pagination.RefreshTable();
		pagination.SetBusy (false);
		
		StatusDialog.Hide();
	}
	
		
	protected override void FillDriveItemsList (BetHistoryDriveList list)
	{	
		if (list != null && _DriveSelectionTable != null) {
			// Rows are added starting from the last drive, so they enter the table in reverse list
			// order.
			for(int i= list.DriveList.Count - 1; i >= 0; i--){
				BetHistoryDriveData driveInfo = list.DriveList[i];
				GameObject mItem = NGUITools.AddChild(_DriveSelectionTable.gameObject, _DriveSelectPrefab);
				
				mItem.GetComponent<BetHistroyDriveItem>().SetAsset<SoccerBetHistory>(this, driveInfo, this);
				
				mItem.name = driveInfo.DriveName;
				// The current drive is matched by name, highlighted and remembered so
				// FillDriveItem can unhighlight it later.
				if(mCurChosenDrive != null && driveInfo.DriveName == mCurChosenDrive.DriveName){
					mLastSelectedItem = mItem;
					mItem.GetComponent<BetHistroyDriveItem>()._highlight.SetActive(true);
				}
			}	
			
			_DriveSelectionTable.Reposition();
		}
	}
	
	protected override void FillDriveItem (BetHistoryDriveData driveInfo)
	{
		if (_DriveLable != null) {
			// The earlier row is unhighlighted before the new drive becomes current.
			if(mLastSelectedItem != null)
				mLastSelectedItem.GetComponent<BetHistroyDriveItem>().SetEnbled(false);
			mCurChosenDrive = driveInfo;
			// Only drive data is passed, so the header label shows the drive's text.
			if(_DriveLable.GetComponent<BetHistroyDriveItem>() != null)
				_DriveLable.GetComponent<BetHistroyDriveItem>().SetAsset<SoccerBetHistory>(this, driveInfo);
			ClearDataOnBetHistoryTable();
			CloseDropDownMenu();
			RequestHistoryItems(driveInfo.DriveId);
		}
	}
	
	public void OnCloseBtnClick()
	{
		target.CloseBetHistory();
	}
	
	#region Public Properties
		public int ChildItemCount { get { return pagination._Table.GetChildList().Count; } }
	#endregion

	#region Private Methods
		private void CloseDropDownMenu()
		{
			if (_DriveDropDown != null) 
			{
				if(_chevronTween != null){
					_chevronTween.Play(false);
				}
				_DriveDropDown.SetActive (false);
			}
		}
	#endregion

	#region Public Methods
	#region Event Handling
		public void OnDriveBtnClick (BetHistoryDriveData driveData, GameObject mItem)
		{
			if (driveData.DriveId == mCurChosenDrive.DriveId)
			{
				CloseDropDownMenu ();
				return;
			}
				
			FillDriveItem (driveData);
			// Set after FillDriveItem, which first unhighlights the previous value of this field.
			mLastSelectedItem = mItem;
		}
		
		public void OnChevButtonClick()
		{
			// The toggle does nothing until a drive list has been loaded.
			if (betHistoryDriveList == null) {
				return;
			}

			if(_DriveDropDown.activeSelf)
			{
				if(_chevronTween != null){
					_chevronTween.Play(false);
				}
				_DriveDropDown.SetActive(false);
				return;
			}
			
			if (_DriveSelectionTable != null) 
			{
				if(_chevronTween != null){
					_chevronTween.Play(true);
				}
				_DriveDropDown.SetActive (true);
				// Rows are built only on the first opening; later openings reuse them.
				if (_DriveSelectionTable.GetChildList().Count > 0)
					return;
				
				FillDriveItemsList (betHistoryDriveList);
			}
		}
	#endregion
		
		public void ClearDataOnBetHistoryTable()
		{
			// Clearing the pagination empties the history table before the newly chosen drive's
			// history is requested.
			if(pagination!=null)
				pagination.DeInit();
		}
	#endregion
}
