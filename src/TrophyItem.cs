/*
 * Fills a trophy card shown inside a user profile. SetData stores the owning UserProfile and the
 * trophy data, then writes the upper-cased title. For the large view it also passes the enlarged
 * image URL and, when a label is present, the description; for the other view it passes the
 * thumbnail URL. With no trophy data it shows a localized locked label instead. Clicking the
 * trophy spawns the profile's large trophy prefab under the profile and hands it the same data,
 * and the close handler hides this object.
 */
using GarsaVik.Asset;
using GarsaVik.UserProfileInfo;
using UnityEngine;


public class TrophyItem : AssetParser
{
    public CustomLabel trophyName;
    public CustomLabel trophyDiscriotion;
    public LazySprite lazySprite;
    private UserProfile Parent;
    private TrophyUrl TrophyData;


    public override void DeInit()
    {
    }

    public override void Reset()
    {
    }

    /// <summary>
    /// Turns on the loading animation when the component has one, and returns at once for a null
    /// component.
    /// </summary>
    public override void FillLazzySprite(LazySprite component, string url)
    {
        if (component == null)
        {
            return;
        }
        if (component.LoadingAnim != null)
        {
            component.LoadingAnim.SetActive(true);
        }
    }

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        if (target is UserProfile)
        {
            Parent = (UserProfile)target;
        }
        if (obj1 != null)
        {
            TrophyData = (obj1 as TrophyUrl);
        }
        // obj2 is unboxed directly, so callers must pass a bool; a null here throws.
        bool ending = (bool)obj2;
        if (TrophyData != null)
        {
            FillCustomLabel(trophyName, TrophyData.Title, LabelCasing.Upper);
            if (!ending)
            {
                FillLazzySprite(lazySprite, TrophyData.EnlargeUrl);
                if (trophyDiscriotion.CustomLabelItem != null)
                {
                    FillCustomLabel(trophyDiscriotion, TrophyData.Description, LabelCasing.Upper);
                }
            }
            else
            {
                FillLazzySprite(lazySprite, TrophyData.ThumbnailUrl);
            }
        }
        else
        {
            FillCustomLabel(trophyName, Localization.Get("LOCKED_TROPHY"), LabelCasing.Upper);
        }
    }

    private void ImageLoaderCb(Sprite sprite)
    {
        if (lazySprite == null)
        {
            return;
        }
        // The sprite is assigned only when a loading animation exists.
        if (lazySprite.LoadingAnim != null)
        {
            lazySprite.SpriteItem.sprite2D = sprite;
            lazySprite.LoadingAnim.SetActive(false);
        }
    }

    public void OnClickClose()
    {
        base.gameObject.SetActive(false);
    }

    public void OnClickTrophy()
    {
        // Passing false as obj2 makes the new instance take the enlarged-image and description
        // path in SetData.
        NGUITools.AddChild(Parent.gameObject, Parent.trophyItem_Large).GetComponent<AssetParser>().SetData(Parent, TrophyData, false, null);
    }
}
