/*
 * Shows one selectable drive row. SetAsset scans its arguments, storing drive data to fill the
 * label and an IAbstractOnDriveSelect as the click handler. A click highlights the row and passes
 * the drive and this GameObject to that handler.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Asset;

public class BetHistroyDriveItem : AssetParser
{
	public UILabel _DriveLable;
	public GameObject _highlight;
	private IAbstractOnDriveSelect handler;
	private BetHistoryDriveData driveInfo;
	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3=null)
	{
		
	}
	
	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if (dataList != null) {
			for(int i=0; i<dataList.Length; i++)
			{
				object obj = null;
				if(dataList[i] != null)
					obj = dataList[i];
				else
					continue;
				
				if(obj is BetHistoryDriveData)
				{
					driveInfo = (obj as BetHistoryDriveData);
					if(_DriveLable!=null)
					{
						// Start and end times are shown only when the end time is positive; a
						// drive with end time 0 shows just its name.
						if(driveInfo.DriveEndTime>0)
							_DriveLable.text = driveInfo.DriveName +  " - [" + PickitUtils.FormatSecondsToMinutes(driveInfo.DriveStartTime) + " - " + PickitUtils.FormatSecondsToMinutes(driveInfo.DriveEndTime) + " ]" ;
						else
							_DriveLable.text = driveInfo.DriveName;
					}
				}
				if(obj is IAbstractOnDriveSelect)
					handler = obj as IAbstractOnDriveSelect;
			}
		}
	}

	public override void Reset ()
	{
		
	}
	
	public override void DeInit ()
	{
		
	}
	
	public void OnDriveBtnClick()
	{
		// Clicks are ignored until SetAsset has supplied both a handler and drive data.
		if(handler != null && driveInfo != null)
		{
			SetEnbled(true);
			handler.OnDriveBtnClick(driveInfo, this.gameObject);
		}
	}

	public void SetEnbled(bool state){
		if(_highlight != null){
			_highlight.SetActive(state);
		}
	}
}
