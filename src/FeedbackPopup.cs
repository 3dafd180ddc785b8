/*
 * Handles the rating flow as two separate requests: one for the star rating and one for written
 * comments. Init shows the status dialog and posts the rating. On success, RatingReqListener
 * parses a Feedback, stores its rate count, and instantiates either the feedback popup or the
 * like-us popup from the alerts config. SubmitReqListener broadcasts the new chip balance when the
 * reply carries one. Failures show the server's alert when one is present.
 */
using GarsaVik;
using System;
using SimpleJSON;
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Payment;
using GarsaVik.BroadcastService;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices.HTTPService;

/// <summary>
///  Sends the player's rating and feedback to the service.
/// </summary>
public class FeedbackPopup 
{
	public FeedbackPopup() { }

	public void Init(int rate)
	{
		StatusDialog.Show();
		HTTPRequest httpRequest = FeedbackRequest.CreateRatingReq(rate,
		                                                          new HTTPResponseDelegate(RatingReqListener));

		httpRequest.SendReq();
	}

	void RatingReqListener(HTTPResponse httpResponse)
	{
		switch (httpResponse.responseStatus)
		{
			case ResponseStatus.Success:
			{

				if(httpResponse != null && httpResponse.responseData != null)
				{
					// Parse returns null for empty text, so an empty success reply leaves the rate
					// count unchanged and shows no popup.
					Feedback fb = Feedback.Parse(httpResponse.responseData);

					if(fb != null)
					{
						UserProperty.RateCount = fb.Rate;
						SlotPopupConfig spConfig = Resources.Load<SlotPopupConfig>(ApplicationConfig.Instance._CommonAlerts.AssetName);

						if(spConfig != null && spConfig._FeedbackPopup != null)
						{
							GameObject fbPopupObj = null;
							// IsFeedback decides which of the two configured prefabs is
							// instantiated under the scene manager.
							if(fb.IsFeedback)
							{
								fbPopupObj = spConfig._FeedbackPopup;
							}
							else
							{
								fbPopupObj = spConfig._LikeUsPopup;
							}
							if(fbPopupObj!= null)
							{
								GameObject notiDialog = NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, fbPopupObj) as GameObject;
								// This FeedbackPopup is passed as the target and the Feedback as
								// data; the handler's SetAsset acts only on Feedback entries in
								// the data list.
								notiDialog.GetComponent<AssetParser>().SetAsset(this,fb);
							}

						}
					}
				}
			
			}
			break;

            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:

                if (httpResponse.alertinfo != null)
                {
                    AlertDialog.Create(httpResponse.alertinfo);
                }

                StatusDialog.Hide();
                break;

		}

		// This hide runs after every case, so the dialog opened in Init is closed on success and
		// on any status without a case.
		StatusDialog.Hide();
	}




	public void SubmitReq(string comments)
	{
		StatusDialog.Show();
		HTTPRequest httpRequest = FeedbackRequest.CreateSubmitReq(comments,
	                                                          new HTTPResponseDelegate(SubmitReqListener));
		
		httpRequest.SendReq();
	}

	void SubmitReqListener(HTTPResponse httpResponse)
	{
		switch (httpResponse.responseStatus)
		{
			case ResponseStatus.Success:
			{

				if(httpResponse != null && httpResponse.responseData != null)
				{
					
					JSONNode json = JSONNode.Parse( httpResponse.responseData );
					// The chips entry is optional; BuyChips is broadcast, with the balance
					// converted to text, only when the reply contains it.
					BalanceData balanceData =  (json["chips"] != null) ? BalanceData.Parse( json["chips"] ) : null;
					if(balanceData != null)
					{
						BroadcastManager.BroadcastMessage(BroadcastKeys.BuyChips,new System.Object[]{(balanceData.Balance).ToString()});
					}
				}
			}
			break;

            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:

                if (httpResponse.alertinfo != null)
                {
                    AlertDialog.Create(httpResponse.alertinfo);
                }

                StatusDialog.Hide();
                break;

		}

		// As in the rating listener, this covers success and every other status, undoing the Show
		// in SubmitReq.
		StatusDialog.Hide();
	}
}
