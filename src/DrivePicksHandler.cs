/*
 * Switches one header label between the localized make-your-picks text and the drive-picks brief,
 * chosen by the flag.
 */
using UnityEngine;
public class DrivePicksHandler : MonoBehaviour {
    public UILabel makeYourPicksLabel;
    public void ChangeHeaderBrief(bool isShowMakeYourPicks)
    {
        if (!isShowMakeYourPicks)
        {
            makeYourPicksLabel.text = Localization.Get("GAMEPLAY_DRIVE_PICKS_HEADER_BRIEF");
        }
        else
        {
            makeYourPicksLabel.text = Localization.Get("GAMEPLAY_HEADER_MAKE_YOUR_PICKS"); 
        }
    }
}
