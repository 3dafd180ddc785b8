/*
 * After SetAsset, waits one second, tells the target that the animation played if it implements
 * IWinnerRewardAnimaiton, and destroys this object 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using GarsaVik.Asset;

public class WinnerRewardAnimationHanlder : AssetParser {

	private IWinnerRewardAnimaiton winnerRewardAnimation;
	public UISpriteAnimation _UiSprtAnimation;
	
	// Use this for initialization
	void Start () {
	}
		
	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{		
	}

	public override void SetAsset<T>(T target, params object[] dataList)
	{			
		if (target != null) {
			// A target of another type leaves the field null, so only the timed self-destruction
			// takes place.
			winnerRewardAnimation = target as IWinnerRewardAnimaiton;	
		}
		
		StartCoroutine ("AnimationPlayController");
	}
		
	public override void Reset ()
	{
	}

	public override void DeInit ()
	{
	}
		
	IEnumerator AnimationPlayController(){
		
				yield return new WaitForSeconds(1.0f);	
			
				if(winnerRewardAnimation != null)
				{
						winnerRewardAnimation.WinnerRewardAnimationPlayed();
				}
			
				yield return new WaitForSeconds(1.5f);
				winnerRewardAnimation = null; 
				Destroy(this.gameObject);
	}
}
