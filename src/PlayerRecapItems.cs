/*
 * Binds one PlayerRecapItem to the NGUI widgets of a list row. SetAsset takes the item from the
 * first data argument and copies each non-empty string onto its label when that label is assigned.
 * It also turns the hex title-colour string into the sprite's colour. Empty fields keep whatever
 * the label already showed. Reset and DeInit blank the four labels but leave the sprite colour
 * unchanged.
 */
using System;
using UnityEngine;
using GarsaVik.Asset;


		/** 
	 * PlayerRecapItems
	 * @description FeatureGame
	 */
		public class PlayerRecapItems : AssetParser
		{
				//Player Recap
				[Serializable]
				public class PlayerRecapFieldItems
				{				
						public UILabel title;
						public UILabel time;
						public UILabel label;
						public UILabel desc;
						public UISprite titleColor;
				}
	
				/// <summary>
				/// Widget references assigned in the Inspector; Reset and DeInit write to all four
				/// labels without null checks.
				/// </summary>
				public PlayerRecapFieldItems _recapItem;
	
				/** 
	 * SetData
	 * @description FeatureGame
	 */
				public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
				{
		
				}
	
				/** 
	 * SetAsset
	 * @description FeatureGame
	 */
				public override void SetAsset <T> (T target, params System.Object[] dataList)
				{
						if (dataList [0] != null) {
								PlayerRecapItem item = dataList [0] as PlayerRecapItem;
								if (_recapItem.title != null && !string.IsNullOrEmpty (item.title))
										_recapItem.title.text = item.title;
				
								if (_recapItem.time != null && !string.IsNullOrEmpty (item.cl))
										_recapItem.time.text = item.cl;
				
								if (_recapItem.label != null && !string.IsNullOrEmpty (item.label))
										_recapItem.label.text = item.label;
				
								if (_recapItem.desc != null && !string.IsNullOrEmpty (item.desc))
										_recapItem.desc.text = item.desc;

								// The colour string is hex text and is converted with
								// JalvabexUtils.HexToColor before being applied.
								if (_recapItem.titleColor != null && !string.IsNullOrEmpty (item.TitleColor))
										_recapItem.titleColor.color = JalvabexUtils.HexToColor (item.TitleColor);
						}
				}
	
				/** 
	 * Reset
	 * @description FeatureGame
	 */
				public override void Reset ()
				{
						_recapItem.title.text = String.Empty;
						_recapItem.time.text = String.Empty;
						_recapItem.label.text = String.Empty;
						_recapItem.desc.text = String.Empty;
				}
	
				/** 
	 * DeInit
	 * @description FeatureGame
	 */
				public override void DeInit ()
				{
						_recapItem.title.text = String.Empty;
						_recapItem.time.text = String.Empty;
						_recapItem.label.text = String.Empty;
						_recapItem.desc.text = String.Empty;
				}
		}
