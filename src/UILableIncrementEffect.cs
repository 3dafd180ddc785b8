/*
 * Animates a dollar label from the last shown chip balance to a new one. Setting ChipBalance
 * starts RollTo, which waits _delay and plays the coin loop only when the balance rises. It then
 * lerps over 0.4 s, writing each floored step back into mPrevBalance, and finishes on the exact
 * value with the completion sound.
 */
using UnityEngine;
using System.Collections;

public class UILableIncrementEffect : MonoBehaviour {

    public const float duration = 0.4f;
	
    public UILabel _label;

	public AudioClip _sound;

    public AudioClip _soundComplete;

    public float _delay;
		
    float score;

    public double mPrevBalance = -1f;

    double mCurrentBalance = -1f;

	void Start () {
		// Replaces any label assigned in the Inspector with the UILabel on this same GameObject.
		_label = GetComponent<UILabel>();
	}

	public void PlayCoinSound () {
		if (_sound != null){
			SoundManager.instance.PlayLoop(_sound, true);
		}
	}

	public double ChipBalance{	
		set{
			// On the first set, both fields are still -1, so the start point becomes the new value
			// and nothing rolls.
			if (mCurrentBalance == -1f && mPrevBalance == -1f) {
				mPrevBalance = value;
			}
			mCurrentBalance = System.Math.Floor(value);
			StartCoroutine(RollTo());
		}get{
			return mCurrentBalance;
		}
	}

    IEnumerator RollTo(){
        yield return new WaitForSeconds(_delay);
		if (mCurrentBalance > mPrevBalance) {
			PlayCoinSound();
		}
		
		// The roll runs in float, so balances above 16,777,216 lose whole units during the
		// animation. The final label uses the double value.
		float tempCurrentBalance = (float)mCurrentBalance;
		float tempPrevBalance = (float)mPrevBalance;
		for (float timer = 0; timer <= duration; timer += Time.deltaTime)
		{
			float progress = timer / duration;
		    
			// From 100 to 200, at timer 0.2 the progress is 0.5, so the label shows $150.
			score =  Mathf.Lerp(tempPrevBalance,tempCurrentBalance,progress);
			mPrevBalance = System.Math.Floor(score);

			_label.text = "$" + JalvabexUtils.ConvertWesternFormat(mPrevBalance);

			yield return null;
		}
		
		_label.text = "$" + JalvabexUtils.ConvertWesternFormat(mCurrentBalance);
		mPrevBalance = mCurrentBalance;

        yield return new WaitForSeconds(0.2f);
		
		if (_sound != null){
			SoundManager.instance.PlayLoop(_sound, false);
		}
        if (_soundComplete != null){
            SoundManager.instance.PlaySingle(_soundComplete);
        }
	}
}
