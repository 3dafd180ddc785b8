/*
 * Shows one pick ring on the play field, either as a player card or as a team ring, built from
 * PickInfo data, and reports taps on the ring to a listener. SetAsset must run first: it stores
 * the listener, fills labels, jersey image and tint for each PickInfo, wires the ring button and,
 * if the pick already holds an amount, places a coin. SetCoin, ShowReward and SetRings are then
 * called from outside as picks are placed, scored or locked, and each spawns its effects under the
 * ring's coin object. pickAmount is a running total across SetCoin calls and is zeroed only by
 * Reset.
 */
using UnityEngine;
using System;
using GarsaVik.GamePlay;
using GarsaVik.Asset;

public class PlayFieldRingHandler : AssetParser {
		
		/// <summary>
		/// Inspector-wired widgets for the team form; ringBtn and coinGameObject are also used when
		/// the player form is shown.
		/// </summary>
		[System.Serializable]
		public class RingComponents{
				public UILabel e1;
				public UILabel e2;
				public UILabel lblPays;
				public UIButton ringBtn;
				public GameObject coinGameObject;
				public GameObject teamParent;
				public TweenColor tweenColor;
				public UILabel lblPickType;
		}
		
		[System.Serializable]
		public class PlayerComponents{
				public UILabel e1;
				public UILabel e2;
				public UILabel lblPays;
				public UILabel lblJerseyNo;
				public UI2DSprite sprtJersey;
				public UISprite tintPatternOnOff;
				public GameObject playerParent;
				public UISprite sprtOutline;
		}
		
		public RingComponents _ringComponents;
		public PlayerComponents _playerCompoents;
		private double pickAmount = 0.0;
		
		private IPlayFieldBandActionListener bandActionListener;
		
		#region Coin and Reward Animations
		[Header("Coin and Reward Animations")]
		public GameObject _coinBetAnimationPrefab;
		public GameObject _rewardAnimationPrefab;
		public GameObject _coinNoAnimationPrefab;
		public GameObject _lostAnimationPrefab;
		private GameObject coinAnim;
		#endregion
	
		public override void SetAsset<T>(T target, params object[] dataList)
		{			
				// A null target, a null or empty dataList, or a target that is not an
				// IPlayFieldBandActionListener is rejected before any field is set.
				if( target == null || dataList == null || dataList.Length <= 0 )
				{
						throw new System.ArgumentNullException ();	
				}
				else if( !( target is IPlayFieldBandActionListener ) )
				{       
						throw new System.InvalidCastException ();
				}
				
				bandActionListener = target as IPlayFieldBandActionListener;	
				
				// Null entries and entries that are not PickInfo are skipped; every PickInfo
				// writes to the same widgets, so with several of them the last one decides what is
				// shown.
				for( int i = 0; i < dataList.Length; i++ )
				{
						object data = dataList [i];
						if( data == null )
								continue;
						
						if (data is PickInfo) {
								PickInfo info = data as PickInfo;
								
								// if tint off, set alpha to 0
								if( _playerCompoents.tintPatternOnOff != null ){
										_playerCompoents.tintPatternOnOff.alpha = GetTintPatternAlpha(info.rid, info.cid);
								}
								
								// A non-null ap selects the player form; otherwise the team labels
								// are filled and the team parent is shown.
								if(info.ap!=null){
										if(_playerCompoents.e1 != null && info.e1 != null && UserProperty.IsPlayerNameEnable){
												// The player name appears only when the user setting
												// allows it, and is passed through
												// PickitUtils.WrapText with 16.
												_playerCompoents.e1.text = PickitUtils.WrapText(info.e1, 16);
										}
										if(_playerCompoents.e2 != null && info.e2 != null){
												_playerCompoents.e2.text = info.e2;
										}						
										if(_playerCompoents.lblPays != null){
												_playerCompoents.lblPays.text = info.pv;
										}
						
										if(_playerCompoents.sprtJersey != null && !string.IsNullOrEmpty(info.ap.phs)){
												LazyLoader lazyLoader = _playerCompoents.sprtJersey.GetComponent<LazyLoader>();
												// The jersey image is fetched by the LazyLoader on
												// the sprite, from the player S3 path followed by
												// info.ap.phs.
												lazyLoader.SetAsset(this,
										    				Constants.GetS3Path(Constants.S3PATH.Player)
										    					+ info.ap.phs);
										}	
						
										// The jersey number shows only when sj is set and pd is
										// non-empty; its color comes from ttc when given, and the
										// outline sprite is then hidden.
										if(_playerCompoents.lblJerseyNo != null && info.ap.sj && !string.IsNullOrEmpty(info.ap.pd)){
												
												if(!string.IsNullOrEmpty(info.ap.ttc)){
														_playerCompoents.lblJerseyNo.color = PickitUtils.HexToColor(info.ap.ttc);
												}
												
												_playerCompoents.lblJerseyNo.text = info.ap.pd;
												_playerCompoents.sprtOutline.gameObject.SetActive(false);
										}
																
										if(_playerCompoents.playerParent != null){
												_playerCompoents.playerParent.SetActive(true);
										}	
								}else{
										//for team
										if(_ringComponents.e1 != null){
												_ringComponents.e1.text = info.e1;
										}
										if(_ringComponents.e2 != null){
												_ringComponents.e2.text = info.e2;
										}
										if(_ringComponents.lblPays != null){
												_ringComponents.lblPays.text = info.pv;
										}								
										if(_ringComponents.teamParent != null){
												_playerCompoents.playerParent.SetActive(false);
												_ringComponents.teamParent.SetActive(true);
										}										
								}
								
								// The handler is bound by method name, so renaming OnClickRing
								// breaks the tap; ppos becomes its single string argument and is
								// passed on to the listener.
								EventDelegate clickEvent = new EventDelegate(this, "OnClickRing");
								clickEvent.parameters[0].value = info.ppos;
								
								clickEvent.AttachTo(_ringComponents.ringBtn.onClick);
								
								
								// An amount the pick already holds is shown as a static coin
								// during setup; zero or less shows no coin.
								if(info.tpa > 0){
										SetCoin(info.tpa,false); // no coin animation
								}
						}
				}
		}
		
		/// <summary>
		/// Gives a checkerboard: alpha 1 when rid and cid are both odd or both even, else 0. For
		/// example rid 1, cid 3 gives 1, while rid 2, cid 3 gives 0.
		/// </summary>
		private float GetTintPatternAlpha(int rid, int cid){
				float tintAlpha = 0f;
				if( rid % 2 != 0 && cid % 2 != 0 || rid % 2 == 0 && cid % 2 == 0 )	{
						tintAlpha = 1f;
				}
				return tintAlpha;
		}
		
		private void OnClickRing(string pickPos){
				bandActionListener.OnClickPlayFieldRing(pickPos);
		}
		
		public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
		{	
		}
		
		
		#region Coin and Rewards
		/// <summary>
		/// Adds pa to the running total and replaces any current coin object with a new animated or
		/// static one showing that total; SetCoin(5) then SetCoin(10, true) shows 15 with the bet
		/// animation.
		/// </summary>
		public void SetCoin(double pa, bool doAnimation = false)
		{
				pickAmount += pa;
				DestroyCoinObject ();
				
				if(doAnimation)
						coinAnim = NGUITools.AddChild (_ringComponents.coinGameObject, _coinBetAnimationPrefab);
				else
						coinAnim = NGUITools.AddChild (_ringComponents.coinGameObject, _coinNoAnimationPrefab);
				
				coinAnim.GetComponent<BetAnimation>().SetAsset(this,
						pickAmount);
		}
		
		// ps = pickScore
		public void ShowReward(double ps){
				// Any ps above zero plays the reward effect; zero or a negative value plays the
				// lost effect.
				if(ps > 0)
				{
						GameObject rewardAnimation = NGUITools.AddChild(_ringComponents.coinGameObject,
																		_rewardAnimationPrefab);
				}else
				{
						GameObject lostAnimation = NGUITools.AddChild(_ringComponents.coinGameObject,
																		_lostAnimationPrefab);
				}
		}
		
		private void DestroyCoinObject ()
		{
				if (coinAnim != null) {
						NGUITools.Destroy (coinAnim);
						coinAnim = null;
				}
		}
		#endregion
		
		/// <summary>
		/// Enabling destroys the coin object but keeps pickAmount, so a later SetCoin still adds to
		/// the old total unless Reset ran; disabling locks the button and plays the color tween
		/// forward.
		/// </summary>
		public void SetRings (bool isEnable)
		{
				if (isEnable) {
						ClearPicks ();
						_ringComponents.ringBtn.isEnabled = true;
				} else {
						_ringComponents.ringBtn.isEnabled = false;
						if (_ringComponents.tweenColor != null) {
								_ringComponents.tweenColor.PlayForward ();
						}
				}
		}
		
		private void ClearPicks (){
				DestroyCoinObject ();
		}
		
		/// <summary>
		/// Unlike ClearPicks, this also zeroes the running total.
		/// </summary>
		public override void Reset ()
		{
				ClearPicks ();
				pickAmount = 0.0;
		}

		public override void DeInit ()
		{
		}
}
