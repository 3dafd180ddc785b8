/*
 * Drives one pick tile. SetAsset binds the tile to a click listener and fills its labels from a
 * PickItem. SetPickAmount builds up the amount placed on the pick and shows it through a coin
 * child object, and Reset or ClearPick removes that coin and zeroes the amount. Clicks on the
 * tile's button go back to the listener, together with the handler itself. An int in the data list
 * staggers a one-off colour flash, so tiles set up in sequence light up one after another.
 */
using System;
using GarsaVik.Asset;
using GarsaVik.AddPicks;
using GarsaVik.GamePlay;
using System.Collections;
using UnityEngine;

namespace GarsaVik.AddPicks 
{
	public abstract class PickItemHandler : AssetParser,IPickItemHandler 
    {
        public PickItemControls _pickItemControls;
		private IPicksItemClickListener pickItemClickListner ; 
        private BetAnimation betAnimationHandler;
        private GarsaVik.GamePlay.PickItem pickItem;

		[Serializable]
        public sealed class PickItemControls
        {
			public UILabel lblPickType ;
	        public UILabel lblPaysVal ;
	        public UILabel lblPotentialScore ;
            public UIButton btnPickItem;
            public GameObject coinPrefab ;
            public GameObject coinParentGo ;
            public GameObject highlightPickItem;
            public TweenColor tweenColorHighlight;
        }
		
        public override void SetData (MonoBehaviour target, object obj1=null, object obj2=null, object obj3=null)
        {

        }

		/// <summary>
		/// The target must implement IPicksItemClickListener, or an InvalidCastException is thrown.
		/// Null entries in dataList are skipped.
		/// </summary>
		public override void SetAsset<T>(T target, params object [] dataList)
		{
			if(target == null && dataList == null && dataList.Length>0)
			{
				throw new ArgumentNullException();
			}
			
			if(!(target is IPicksItemClickListener))
			{
				throw new InvalidCastException();
			}
			
			pickItemClickListner = target as IPicksItemClickListener ;

			// NGUI finds the delegate's method by its name, so the string must match the private
			// OnClickPickItem below.
			EventDelegate onClickDel = new EventDelegate(this,"OnClickPickItem");
			onClickDel.AttachTo(_pickItemControls.btnPickItem.onClick);
										
			for(int i = 0 ; i < dataList.Length ; i++)
			{
				object obj = dataList[i] ;

				if(obj == null)
				{ 
					continue ;
				}
				
				if(dataList[i] is GarsaVik.GamePlay.PickItem)
				{
					GarsaVik.GamePlay.PickItem pickItem = obj as GarsaVik.GamePlay.PickItem; 

                    PickItemInfo = pickItem;

					if(_pickItemControls != null)
					{
                     	if(_pickItemControls.lblPickType != null && pickItem.desc != null)
						{
							_pickItemControls.lblPickType.text = pickItem.desc ;
						}

						if(_pickItemControls.lblPaysVal != null) 
						{
							_pickItemControls.lblPaysVal.text = pickItem.pv ;
						}
					}
                }
			    
				if(dataList[i] is int)
				{
					int index = (int) dataList[i] ; 
					// Each flash runs forward and then back, which takes twice the tween duration,
					// so each index starts that much later. With a 0.5 s tween, index 3 waits 3.0
					// s.
					float delay = index * _pickItemControls.btnPickItem.GetComponent<TweenColor>().duration * 2.0f;
					StartCoroutine(AnimateOnce(delay));
				} 
			}
		}
		
		public override void Reset()
		{
			if(betAnimationHandler != null)
            {
                NGUITools.Destroy(betAnimationHandler.gameObject);
            }

            PickItemInfo.Pa = 0d;
        }
		
		public override void DeInit ()
		{
		}

        /// <summary>
        /// Plays the button's TweenColor forward after the delay, holds for one tween duration,
        /// then plays it back, so the colour ends where it started.
        /// </summary>
        private IEnumerator AnimateOnce(float delay)
        {
            yield return new WaitForSeconds(delay);
            Debug.Log("Delay : " + delay);
            _pickItemControls.btnPickItem.GetComponent<TweenColor>().PlayForward();
            yield return new WaitForSeconds(_pickItemControls.btnPickItem.GetComponent<TweenColor>().duration);
            _pickItemControls.btnPickItem.GetComponent<TweenColor>().PlayReverse();
        }

		private void OnClickPickItem() 
        {
			pickItemClickListner.OnClickPickItem(this);						
        }

        /// <summary>
        /// A positive pa is added to the running amount, and the total goes to the coin animation,
        /// which is created under coinParentGo on first use. Placing 10 and then 5 shows 15. Zero
        /// or a negative value removes the coin and sets the amount back to 0.
        /// </summary>
        public void SetPickAmount(double pa)
        {
            if (pa > 0)
            {
                if (betAnimationHandler == null) 
				{                    
                    if(_pickItemControls.coinParentGo != null && _pickItemControls.coinPrefab !=null)
					{                    					
                        GameObject go = NGUITools.AddChild(_pickItemControls.coinParentGo, _pickItemControls.coinPrefab);
                        betAnimationHandler = go.GetComponent<BetAnimation>();
					}
                }

                PickItemInfo.Pa += pa;
                betAnimationHandler.SetAsset(this, PickItemInfo.Pa);
            }
            else 
			{
                if (betAnimationHandler != null)
                {
					NGUITools.Destroy(betAnimationHandler.gameObject) ;
                }

                PickItemInfo.Pa = 0;

            }
        }
		
		public void ClearPick()
		{
			Reset() ; 
		}
		
		public void ShowPickResult(double ps)
		{
		}

        public void EnablePickItem(bool isEnable)
        {
            if (_pickItemControls.highlightPickItem != null)
            {
                _pickItemControls.highlightPickItem.SetActive(isEnable); 
            }

            if (_pickItemControls.tweenColorHighlight != null)
            {
            }
        }

        public GarsaVik.GamePlay.PickItem PickItemInfo
        {
            get { return pickItem; }
            set { pickItem = value; }
        }
	}
}
