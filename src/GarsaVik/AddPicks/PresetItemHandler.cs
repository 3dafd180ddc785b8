/*
 * Sets up one preset-amount button. Each string in the data list is read as a number, shown in
 * metric form on the label, and bound to the button, so a click sends that amount to the
 * IPresetItemClickListener target.
 */
using System;
using GarsaVik.Asset;
using GarsaVik.AddPicks;
using UnityEngine;

namespace GarsaVik.AddPicks {
public class PresetItemHandler : GarsaVik.Asset.AssetParser 
{
	public PresetControls _presetControls ;
	private IPresetItemClickListener presetItemClickListener ;

	[Serializable]
	public class PresetControls
	{
		public UIButton btnPreset ;
		public UILabel lblPresetAmount;
		[HideInInspector] public int id ;
	}


	// Use this for initialization
	void Start ()
	{
	
	}
	
	public override void SetData (MonoBehaviour target, object obj1=null, object obj2=null, object obj3=null)
	{
	}

	public override void SetAsset<T>(T target, params object [] dataList)
	{	
		if(target == null && dataList == null && dataList.Length>0)
		{
			throw new ArgumentNullException();
        }

		if(!(target is IPresetItemClickListener))
		{
			throw new InvalidCastException() ;
		}

		presetItemClickListener = target as IPresetItemClickListener ;

		for(int i =0 ; i< dataList.Length ; i++)
		{
			object obj =dataList[i];
			if(obj == null)
			{
				continue ;
			}
		   
		   if (obj is String) 
		   {
				double presetAmount = Convert.ToDouble (obj); 
					
				if (_presetControls != null) {                    		
                    		
					if(_presetControls.lblPresetAmount != null) {
                        _presetControls.lblPresetAmount.text = PickitUtils.ConvertLargeNumberToMetrics(presetAmount);
					}
                    		
					if(_presetControls.btnPreset != null) {
						EventDelegate eventDel = new EventDelegate (this, "OnClickPresetAmount");
						// NGUI builds the parameter list from OnClickPresetAmount's signature, so
						// slot 0 is its presetAmount argument, and the value is fixed when the
						// button is set up.
						eventDel.parameters [0].value = presetAmount; 
						eventDel.AttachTo (_presetControls.btnPreset.onClick);
                        _presetControls.btnPreset.SetButtonInfo(presetAmount.ToString()) ; 
					}
                    		
				}          			
		   }
		}
	}

	public override void Reset ()
	{
	}

	public override void DeInit ()
	{
	}

	/// <summary>
	/// Forwards the amount bound in SetAsset to the listener.
	/// </summary>
	void OnClickPresetAmount(double presetAmount)
	{
		presetItemClickListener.OnClickPresetItem(presetAmount) ;	
	}
}

}//namespace
