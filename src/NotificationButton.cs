/*
 * AssetParser for a notification button that carries only a ButtonID selecting its button type;
 * SetData returns without storing anything.
 */
using UnityEngine;
using GarsaVik.Asset;

public class NotificationButton : AssetParser {
	
	/// <summary>
	/// Defaults to Type1 when nothing else is assigned.
	/// </summary>
	public NotificationButtonType ButtonID = NotificationButtonType.Type1;
	
	#region AssetParser
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null){
		return;
	}
	
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		if (target != null && dataList != null && dataList.Length > 0) {
			foreach (object data in dataList) {
			}
		}
	}
	
	public override void Reset()
	{
		throw new System.NotImplementedException ();
	}
	
	public override void DeInit()
	{
		throw new System.NotImplementedException ();
	}
	#endregion
}
