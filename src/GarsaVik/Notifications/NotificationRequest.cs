/*
 * Fetches a notification short URL with a GET request and turns the response body into a
 * Notification. LoadShortURL builds and initializes the request, and SERVER_URL returns the stored
 * short URL as the address. ProcessReseponse then parses the body and exposes the result through
 * NotificationData. A response with no error but an empty body, or one received during demo
 * gameplay, counts as success without parsing, so NotificationData stays null in those cases.
 */
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService;

namespace GarsaVik.Notifications
{

    public class NotificationRequest : HTTPRequest
    {

        /// <summary>
        /// Url to derive the original url from a short url
        /// </summary>
        private string mShortUrl = string.Empty;

        /// <summary>
        /// Original url to be notified
        /// </summary>
        private string mShortUrlResponse = string.Empty;

        /// <summary>
        /// Parsed Notification
        /// </summary>
        private Notification notification;

        private AlertDialogInfo aInfo;

        public override string SERVER_URL
        {
            get
            {
                return mShortUrl;
            }
        }

        public override string REQUEST_METHOD
        {
            get
            {
                return string.Empty;
            }
        }

        public override RequestProperty REQUEST_PROPERTY
        {
            get
            {
                return RequestProperty.PAR;
            }
        }

        public string ShortURLResponse
        {
            get
            {
                return mShortUrlResponse;
            }
        }

        public Notification NotificationData
        {
            get
            {
                return notification;
            }
        }

        public AlertDialogInfo Alert
        {
            get
            {
                return aInfo;
            }
        }

        public static NotificationRequest LoadShortURL(string shortURL)
        {
            // The short URL must be stored before Initialize runs, because SERVER_URL returns this
            // field.
            NotificationRequest request = ScriptableObject.CreateInstance<NotificationRequest>();
            request.mShortUrl = shortURL;
            request.Initialize(RequestType.GET, HttpRequestPriority.DEFAULT);
            return request;
        }

        /// <summary>
        /// Process Response of the short url request
        /// </summary>
        /// <param name="wwwData"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public override bool ProcessReseponse(WWW wwwData, out HTTPResponse response)
        {
            response = null;
            if (wwwData.isDone && wwwData.error == null)
            {
                response = ParseHTTPResponse(wwwData);
                // A body that is null or empty skips parsing and falls through to the final return
                // true, so the caller sees success with NotificationData still null.
                if (!string.IsNullOrEmpty(response.responseData))
                {
                    PickitUtils.Log("[Shorten URL Response] : " + response.responseData, GARSAVIKLogLevel.INFO);
                    // In demo gameplay any non-empty body counts as success, and no Notification
                    // is built.
                    if (Constants.IsDemoGamePlay)
                    {
                        return true;
                    }

                    notification = Notification.ParseNotification(response.responseData);
                    if (notification != null)
                    {
                        return true;
                    }

                    PickitUtils.Log("Notification Parse : Fail", GARSAVIKLogLevel.INFO);
                    // On a parse failure the status dialog is closed here before false is
                    // returned.
                    StatusDialog.Hide();
                    return false;

                }
            }
            else
            {
                PickitUtils.Log("[Shorten URL Response : Error] : " + wwwData.error, GARSAVIKLogLevel.INFO);
                if (response != null && response.alertinfo != null)
                {
                    aInfo = response.alertinfo;
                }
                
                return false;
            }
            return true;
        }

    }

}//GarsaVik.Notifications
