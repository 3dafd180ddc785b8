/*
 * When tweenpositionFinished is called, counts ScoreVal up towards UserScore, one step per frame,
 * showing it in the Score label.
 */
using UnityEngine;
using System.Collections;

public class TextCounter1 : MonoBehaviour {

    public UILabel Score;





    private int ScoreVal = 1;
    public int UserScore = 100;

    public UITweener tweenpos;
    public void tweenpositionFinished()
    {
        StartCoroutine(startTween());
    }

    IEnumerator startTween()
    {
        while (ScoreVal <= UserScore)
        {
            ScoreVal++;
            // ScoreVal rises twice per loop. From 1 with UserScore 100, the label shows 2, 4, …
            // 100 and the loop stops at 101.
            Score.text = string.Empty + ScoreVal++;
            yield return null;
        }
    }




}
