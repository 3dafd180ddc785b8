/*
 * Backs a rating popup with three outward actions: recommend by email, like on Facebook and write
 * a store review. Each action runs only when its static string is set, and opens its target after
 * a short coroutine delay.
 */
using UnityEngine;
using System.Collections;

public class DoYouLikePikit : MonoBehaviour
{
    public UILabel rate_ReviewLabelinfo;             // localize static label

    private bool leftApp;
    /// <summary>
    /// These are static, so every instance shares them and they must be set before the buttons are
    /// pressed; a null or empty value disables the matching action.
    /// </summary>
    public static string rePickitUrl;			// enter website URL
    public static string fbLikeID;				// enter existing facebook page id
    public static string writeReview;   // enter play store app url

    void Start()
    {
        rate_ReviewLabelinfo.text = Localization.Get("REVIEW_FOR_PLAYSTORE");
    }

    public void setData()
    {       

    }
    public void RecomentPickit()
    {
        if (rePickitUrl != null && rePickitUrl.Length > 0)
        {
            StartCoroutine("PlaysoundRecommend");
        }        
    }

    IEnumerator PlaysoundRecommend()
    {
        yield return new WaitForSeconds(.2f);
        string subject = PickitUtils.SetAppName(Localization.Get("APP_INSTALL_MAIL_SUBJECT"));
        string body = PickitUtils.SetAppName(Localization.Get("APP_INSTALL_MAIL_BODY"));
        body = body + "\n"+ rePickitUrl;
        // The email body is the localized text with the recommend URL on its own line; the
        // composed string is then opened as a URL.
        string msgData = PickitUtils.FormEmailTemplate(null, subject, body);

        Application.OpenURL(msgData);
    }

    public void FaceBookLike()
    {
        if (fbLikeID != null && fbLikeID.Length > 0)
        {
            StartCoroutine(OpenFacebookLikePage(fbLikeID));
           
        }

    }

    public void WriteReview()
    {
        if (writeReview != null && writeReview.Length > 0)
        {
            StartCoroutine("PlaysoundWriteReview");
        }
    }

    IEnumerator PlaysoundWriteReview()
    {
        yield return new WaitForSeconds(.2f);
        Application.OpenURL(writeReview);
    }
    // Destroys the selected gameobject deleted with uibuttonmessage component
    public void DestroyPopup()
    {
        Destroy(gameObject);
    }

    IEnumerator OpenFacebookLikePage(string fbLikeID)
    {

        // The Facebook app link is tried first, then the code waits half a second. If
        // OnApplicationPause ran meanwhile, the app took over and the flag is cleared; otherwise
        // the web page opens as a fallback.
        yield return new WaitForSeconds(.2f);
        Application.OpenURL("fb://page/" + fbLikeID);

        yield return new WaitForSeconds(.5f);

        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            Application.OpenURL("https://www.facebook.com/" + fbLikeID);
        }
    }

    void OnApplicationPause()
    {
        leftApp = true;
    }

	
	
}
