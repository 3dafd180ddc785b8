/*
 * Plays a bet sound and shows the bet amount in short metric form. SetData and SetAsset do the
 * same work, taking the amount from obj1 or from dataList[0] respectively.
 */
using UnityEngine;
using GarsaVik.Asset;
using System;

public class BetAnimation : AssetParser {

    [Serializable]
    public class BetAnimationComponent
    {
        public UIPlaySound soundComponent;
        public UILabel betAmountLabel;
      
    }
    public BetAnimationComponent betAnimationComponent;
  
    public BetAnimation()  {

    }
    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        if (betAnimationComponent != null)
        {
            if (betAnimationComponent.soundComponent != null)
            {
                betAnimationComponent.soundComponent.Play();
            }
            if (betAnimationComponent.betAmountLabel != null)
            {
                // The cast unboxes, so obj1 must hold a boxed double; an int or a float boxed
                // there throws InvalidCastException.
                betAnimationComponent.betAmountLabel.text = JalvabexUtils.ConvertLargeNumberToMetrics((double)obj1);
            }
        }
    }
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if (betAnimationComponent != null)
        {
            if (betAnimationComponent.soundComponent != null)
            {
                betAnimationComponent.soundComponent.Play();
            }
            if (betAnimationComponent.betAmountLabel != null)
            {
                // Same rule as SetData: dataList[0] must be a boxed double, not another numeric
                // type.
                betAnimationComponent.betAmountLabel.text = JalvabexUtils.ConvertLargeNumberToMetrics((double)dataList[0]);
            }
        }
    }
    public override void DeInit()
    {
    }
    public override void Reset()
    {
    }
}
