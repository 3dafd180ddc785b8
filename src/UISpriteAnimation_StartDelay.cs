/*
 * Plays the sprite animation, then pauses for _Delay seconds each time it comes back to frame 0
 * before playing again.
 */
using UnityEngine;

/// <summary>
/// Simple sprite-based animation.
/// </summary>
/// 
public class UISpriteAnimation_StartDelay : UISpriteAnimation {
		
		public float _Delay;
		public int _FramRate;
		public bool _Loop;
		public bool _Snap=false;
		
		private float fTimeCount = 0;
		private bool IsIntervalActive = false;
		
		protected override void Start()
		{
				// Set parameters for UISpriteAnimation
				mFPS = this._FramRate;
				mLoop = this._Loop;
				mSnap = this._Snap;
				fTimeCount = _Delay;
				
				base.Start();
		}
		
		void Update()
		{
				if(IsIntervalActive)
				{
						fTimeCount += Time.deltaTime;
						
						if(fTimeCount >= this._Delay)
						{
								IsIntervalActive = false;
								fTimeCount = 0;
								// Set to 1, not 0, so the next Update does not start another
								// pause; because fTimeCount starts at _Delay, the first pause ends
								// on its first tick.
								mIndex = 1; // start animation
						}
				}else
				{
						// end interval
						if(mIndex == 0)
								IsIntervalActive = true; // start delay
						
						// perform animation
						base.Update();
				}
		}
}
