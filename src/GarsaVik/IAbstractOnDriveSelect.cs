/*
 * Internal callback for a drive button click, passing the drive's bet-history data and the clicked
 * item.
 */
using UnityEngine;

namespace GarsaVik{
  interface IAbstractOnDriveSelect {
  	
	  	void OnDriveBtnClick(BetHistoryDriveData driveData, GameObject mItem);
	}
}
