/*
 * Fills a marketing popup from a Notification and carries out the notification's actions when its
 * buttons are pressed. SetAsset copies the first content block into the heading, description and
 * award labels, and stores the image list for rotation. It sorts each action by type into the
 * image, close, OK, cancel and second-button slots, tags the matching buttons with the
 * notification's ids and key, and for special offers fills the offer packages. Update then cycles
 * the images through the lazy loader on a timer. Each click handler removes the popup object
 * passed in the data list, if there is one, and starts the action stored for that button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using SimpleJSON;

public class MarketingPopupHandler : AssetParser
{
	
	public MarketingPopup marketingPopup;
	public SocialLogin _socLogin;
	public List<BuyChipsPackageEVS> _SpecialOffer;
	public UILabel _SpecialOfferText;
	
	/// <summary>
	/// Image file names from the notification. Each one is joined to mUrl to form the address that
	/// is loaded.
	/// </summary>
	private List<string> urls;
	string mUrl;
	/// <summary>
	/// Index of the next image to load. It goes back to 0 once it reaches urls.Count.
	/// </summary>
	private int current ;
	private bool loadImage ;
	/// <summary>
	/// Time between image changes. SetAsset replaces it with the content's Duration times 1000.
	/// </summary>
	float duration = 3.0f ;
	DateTime prevTime = DateTime.Now ;

	/// <summary>
	/// Action slots that SetAsset fills and the matching click handler starts. A slot left null
	/// means that click starts no action.
	/// </summary>
	Notification.Action imageAction ;
	Notification.Action okAction ;
	Notification.Action cancelAction ;
	Notification.Action closeAction ;
	Notification.Action Btn2Action;
	
	/// <summary>
	/// Popup root passed as a GameObject in the data list. The click handlers destroy it when it is
	/// set.
	/// </summary>
	private GameObject notificationPopup ;


    [Serializable]
    public class SocialLogin
    {
        public UIButton _fb;
        public UIButton _garsavik;
        public UILabel _award;

    }    

	/// <summary>
	/// Rotates the images while loadImage is set. Once the time since prevTime exceeds duration,
	/// the next URL goes to the lazy loader and the timer restarts. With three images the order is
	/// 0, 1, 2, 0 and so on. With one image, loadImage is cleared on this pass, so that image is
	/// loaded once.
	/// </summary>
	void Update()
	{
		// prevTime starts at construction time, and loadImage stays false until SetAsset finds
		// images, so urls is only read after it has been set.
		double duartions = PickitUtils.getDateTimeDiff(DateTime.Now,prevTime);
		if(loadImage && duartions > duration)
		{
			if(urls.Count == 1)
			{
				loadImage = false ;
			}
			prevTime = DateTime.Now ;

			if(current >= urls.Count)
			{
				current = 0 ;
			}

            // current only advances when a loader exists, so a missing loader leaves the rotation
            // where it is.
            if (marketingPopup.ImageLazyLoader != null)
            {
                marketingPopup.ImageLazyLoader.SetAsset(this, mUrl + urls[current]);
                current++;
            }
		}
	}
	
	public override void SetData (MonoBehaviour target, object obj1=null, object obj2=null, object obj3=null)
    {
	}
	
	/// <summary>
	/// Each non-null entry is handled by its type: a Notification fills the popup, a GameObject
	/// becomes notificationPopup, and other types are ignored. Only the first content block of a
	/// notification is read.
	/// </summary>
	public override void SetAsset<T>(T target, params object [] dataList)
	{
		if(dataList != null && dataList.Length > 0)
		{
			for(int i = 0 ; i < dataList.Length ; i++)
			{
				object obj = dataList[i];
				if(obj != null)
				{
					if(obj is Notification)
					{
						Notification notif = (Notification) obj ;
						// The notification needs data with at least one content block. Otherwise
						// only the GameObject check below runs for this entry.
						if(notif.Data != null && notif.Data.Content != null && notif.Data.Content.Count > 0)
						{
							if(marketingPopup.Heading != null)
							{
								marketingPopup.Heading.text = notif.Data.Content[0].Head ;
							}
							
							if(marketingPopup.Description != null)
							{
								marketingPopup.Description.text = notif.Data.Content[0].Message ;
							}

                            // An empty message hides the award label's parent rather than showing
                            // blank text.
                            if (_socLogin._award != null && !string.IsNullOrEmpty(notif.Data.Content[0].Message))
                            {
                                _socLogin._award.text = notif.Data.Content[0].Message;
                            }
                            else if (_socLogin._award != null)
                            {
                                _socLogin._award.transform.parent.gameObject.SetActive(false);
                            }
								
							// Image rotation only starts when the content lists at least one
							// image. Otherwise loadImage keeps its current value.
							if(notif.Data.Content[0].Images != null && notif.Data.Content[0].Images.Count > 0)
							{
								urls = notif.Data.Content[0].Images ;
								if(!string.IsNullOrEmpty(notif.Data.MediaURL))
								{
									mUrl = notif.Data.MediaURL ;
								}
								else
								{
									// Without a MediaURL, the image names are resolved against the
									// market S3 path from Constants.
									mUrl = Constants.GetS3Path(Constants.S3PATH.Market) ;
								}
								
								// A zero Duration is written back as 3 on the notification itself
								// before it is used.
								if(notif.Data.Content[0].Duration == 0)
								{
									notif.Data.Content[0].Duration = 3.0f ;
								}
								
								duration = notif.Data.Content[0].Duration * 1000;
								// prevTime is set ahead of now by twice duration, in milliseconds.
								// With the default Duration of 3, duration becomes 3000 and
								// prevTime lands 6000 ms ahead.
								double dur = 2.0 * duration ;
								prevTime = DateTime.Now.AddMilliseconds(dur);
								
								loadImage = true ;
							}
							
							if(notif.Data.Content[0].Actions != null && notif.Data.Content[0].Actions.Count > 0)
							{
								// Actions are read in list order, and that order decides which
								// button slot each BTN action lands in.
								foreach(Notification.Action action in notif.Data.Content[0].Actions)
								{
                                    // When Content is JSON, its optional prid value is copied to
                                    // the button as Promo. Other content gives a null node and no
                                    // Promo.
                                    SimpleJSON.JSONNode node = action.Content as SimpleJSON.JSONNode;
									if(action != null)
									{
										switch(action.Type)
										{
                                            // imageAction is stored only when the popup has an
                                            // ImageButton. That button gets the marketing code
                                            // when the notification has one, plus the
                                            // notification's ID and key.
                                            case "IMG" : if(marketingPopup.ImageButton != null) {

                                                    if (notif.Code != null)
                                                    {
                                                        marketingPopup.ImageButton.SetButtonInfo("MarkettingCode", notif.Code);
                                                    }

													marketingPopup.ImageButton.SetButtonInfo("IMGAct_ID",notif.ID) ; 
													marketingPopup.ImageButton.SetButtonInfo("Key",notif.Key) ;

													imageAction = action ; 
													
												}
										         break ; 
											// closeAction is stored even when there is no
											// CloseButton. If the button exists, it is tagged with
											// the UUID, ID and key.
											case "CLOSE" : closeAction = action;
												if(marketingPopup.CloseButton != null)
												{
                                                    marketingPopup.CloseButton.SetButtonInfo("CloseAct_UDID",notif.Uuid); 
													marketingPopup.CloseButton.SetButtonInfo("CloseAct_ID",notif.ID);
													marketingPopup.CloseButton.SetButtonInfo("Key",notif.Key) ;  

                                                    if (node != null)
                                                    {
                                                        marketingPopup.CloseButton.SetButtonInfo("Promo", node["prid"] != null ? node["prid"].Value : null); 
                                                    }
												}
												break;
										    // FB and GARSAVIK only react to LOAD_VIEW, which wires
										    // the social sign-up buttons; other commands are
										    // ignored.
										    case "FB" : string action1 = action.Command ;

														if(action1 != null)
														{
															switch(action1)
															{
															   case "LOAD_VIEW" : if(_socLogin._fb != null)
																{
																	EventDelegate del = new EventDelegate(this,"OnClickFB");	
																	EventDelegate.Add(_socLogin._fb.onClick,del);
																}	
																																
													               break ; 
															}
														}
														break; 
											case "GARSAVIK": string action2 = action.Command ;
														
														if(action2 != null)
														{
															 switch(action2)
															 {
															    case "LOAD_VIEW" : if(_socLogin._garsavik != null)
																	{
																		EventDelegate del = new EventDelegate(this,"OnClickGarsavik");	
																		EventDelegate.Add(_socLogin._garsavik.onClick,del);
																	}	
														
																	break ; 
															 }
														} 
														break ; 
											case "BTN":
														string action3 = action.Command ;
														
														if(action3 != null)
														{
															 switch(action3)
															 {
															     // The first BTN/CLOSE action fills the OK slot and a
															     // second one fills the cancel slot; any more are
															     // dropped. The label text and tags are only set when
															     // the button has a Label.
															     case "CLOSE" : if(okAction == null)
																					{
																						okAction = action ; 
																						if(marketingPopup.OkButton.Label != null)
																						{
																						    marketingPopup.OkButton.Label.text = action.Text ;
                                                                                            marketingPopup.OkButton.Button.SetButtonInfo("OkAct_UDID", notif.Uuid);
                                                                                            marketingPopup.OkButton.Button.SetButtonInfo("OkAct_ID", notif.ID);
                                                                                            marketingPopup.OkButton.Button.SetButtonInfo("Key", notif.Key);

                                                                                            if (node != null)
                                                                                            {
                                                                                                marketingPopup.OkButton.Button.SetButtonInfo("Promo", node["prid"] != null ? node["prid"].Value : null); 
                                                                                            }
																						}																					
																						
																					}
																					else if(cancelAction == null)
																					{
																						cancelAction = action ;  
																						if(marketingPopup.CancelButton.Label != null)
																						{
																	                         marketingPopup.CancelButton.Label.text = action.Text ;
                                                                                             marketingPopup.CancelButton.Button.SetButtonInfo("CancelAct_UDID", notif.Uuid);
                                                                                             marketingPopup.CancelButton.Button.SetButtonInfo("CancelAct_ID", notif.ID);
                                                                                             marketingPopup.CancelButton.Button.SetButtonInfo("Key", notif.Key);

                                                                                             if (node != null)
                                                                                             {
                                                                                                 marketingPopup.CancelButton.Button.SetButtonInfo("Promo", node["prid"] != null ? node["prid"].Value : null); 
                                                                                             }
																						}
																					}
																	break ; 
															     // LOAD_VIEW takes the OK slot if it is still free,
															     // and otherwise the second-action slot. These slots
															     // are shared with CLOSE, so a CLOSE followed by a
															     // LOAD_VIEW gives OK = close and second button =
															     // load view. Unlike CLOSE, LOAD_VIEW only tags the
															     // UUID and ID when they are non-empty.
															     case "LOAD_VIEW" : if(okAction == null)
																					{
																						okAction = action ; 
																						if(marketingPopup.OkButton.Label != null && okAction != null)
																						{
                                                                                            marketingPopup.OkButton.Label.text = okAction.Text ;

                                                                                            if(!string.IsNullOrEmpty(notif.Uuid))
                                                                                            {
                                                                                                marketingPopup.OkButton.Button.SetButtonInfo("OkAct_UDID", notif.Uuid);
                                                                                            }

                                                                                            if(!string.IsNullOrEmpty(notif.ID))
                                                                                            {
                                                                                                marketingPopup.OkButton.Button.SetButtonInfo("OkAct_ID", notif.ID);

                                                                                            }

                                                                                            marketingPopup.OkButton.Button.SetButtonInfo("Key", notif.Key);
                                                                                            if (node != null)
                                                                                            {
                                                                                                marketingPopup.OkButton.Button.SetButtonInfo("Promo", node["prid"] != null ? node["prid"].Value : null); 
                                                                                            }
                                                                                        }
																					}
																					else if(Btn2Action == null)
																					{
																						Btn2Action = action; 
																						if(marketingPopup.Action2Button.Label != null && Btn2Action != null)
																						{
                                                                                            marketingPopup.Action2Button.Label.text = Btn2Action.Text;

                                                                                            if (!string.IsNullOrEmpty(notif.Uuid))
                                                                                            {
                                                                                                marketingPopup.Action2Button.Button.SetButtonInfo("Btn2Action_UDID", notif.Uuid);
                                                                                            }

                                                                                            if (!string.IsNullOrEmpty(notif.ID))
                                                                                            {
                                                                                                marketingPopup.Action2Button.Button.SetButtonInfo("Btn2Action_ID", notif.ID);

                                                                                            }
                                                                                            marketingPopup.Action2Button.Button.SetButtonInfo("Key", notif.Key);

                                                                                            if (node != null)
                                                                                            {
                                                                                                marketingPopup.Action2Button.Button.SetButtonInfo("Promo", node["prid"] != null ? node["prid"].Value : null); 
                                                                                            }
																						}
																					}
		
																	break;
															 }
														}              
														break;  
										}
									}
									
								}
							}

                            // For a special offer, the j-th product goes to the j-th package
                            // object, which is shown and given the currency info. Null package
                            // entries are skipped. The offer text and chip value then fill their
                            // labels.
                            if (notif.Key.Equals("SPLOFFER") && _SpecialOffer != null && _SpecialOffer.Count > 0)
                            {
                                Notification.SpecialOfferNotification sOfferNotif = notif.DataObject as Notification.SpecialOfferNotification;
                                for (int j = 0; j < sOfferNotif.ProductList.Count; j++)
                                {
									if(_SpecialOffer[j] != null)
									{
                                    	_SpecialOffer[j].gameObject.SetActive(true);
                                    	_SpecialOffer[j].SetAsset(this, sOfferNotif.CurrencyInfo, sOfferNotif.ProductList[j]);
									}
									
                                }
                                if (_SpecialOfferText != null)
                                {
                                    _SpecialOfferText.text = sOfferNotif.Offer;
                                }
                                marketingPopup.Award.text = sOfferNotif.ChipValue ;
                            }
						} 
					}// if(obj is Notification)
					
					// The popup root can come before or after the Notification in the list. Only
					// the click handlers use it.
					if(obj is GameObject) {
						notificationPopup = obj as GameObject ; 
					}
				}
			}
		}
	}
	
	public override void DeInit()
	{
    }
  
	public override void Reset()
    {
   
    }	



	/// <summary>
	/// Destroys the passed popup, or this object when none was given. It then removes the active
	/// notification from NotificationManager, and only after that starts closeAction.
	/// </summary>
	public void OnClickClose() 
    { 
		PickitUtils.Log("On click Close Markettting Popup", PickitConstants.LOG_PRIORITY.LOW); 

		if(notificationPopup != null) {
			NGUITools.DestroyImmediate(notificationPopup) ; 
		}
		else
		{
			NGUITools.DestroyImmediate(gameObject);
		}

        NotificationManager.Instance.RemoveActiveNotification();

		if(closeAction != null)
		{
			closeAction.StartAction();
		}
	}
	
	/// <summary>
	/// Unlike OnClickClose, this handler and the other button handlers leave this object alone when
	/// no popup root was passed, and they do not remove the active notification.
	/// </summary>
	public void OnClickImage()
	{
		PickitUtils.Log("On click Image Markettting Popup", PickitConstants.LOG_PRIORITY.LOW); 
		if(notificationPopup != null) {
			NGUITools.DestroyImmediate(notificationPopup) ; 
		}
		if(imageAction != null)
		{
			imageAction.StartAction();
		}
	}
	
	public void OnClickOk()
	{
		PickitUtils.Log("On click Ok Markettting Popup", PickitConstants.LOG_PRIORITY.LOW); 
		if(notificationPopup != null) {
			NGUITools.DestroyImmediate(notificationPopup) ; 
		}
		if(okAction != null)
		{
			okAction.StartAction() ;
		}
	}
	
    public void OnClickAction2Button()
	{
		PickitUtils.Log("On click Action2Button Markettting Popup", PickitConstants.LOG_PRIORITY.LOW); 
		if(notificationPopup != null) {
			NGUITools.DestroyImmediate(notificationPopup) ; 
		}
		if(Btn2Action != null)
		{
			Btn2Action.StartAction() ;
		}
	}	
	
	/// <summary>
	/// Acts as OK only when the email or user name field holds a valid email address. An empty or
	/// invalid entry does nothing.
	/// </summary>
	public void OnClickOkValidate()
	{
		PickitUtils.Log("On click Validate Markettting Popup", PickitConstants.LOG_PRIORITY.LOW);
		
		if(string.IsNullOrEmpty( marketingPopup._EmailOrUserNameField.Value))
		{
		   return ;
		} 
		
		if(UIInputValidator.IsValidEmail(marketingPopup._EmailOrUserNameField.Value))
		{
		     OnClickOk() ; 
		}
	}
	
	
	public void OnClickCancel()
	{
		PickitUtils.Log("On click Cancel Markettting Popup", PickitConstants.LOG_PRIORITY.LOW); 
		if(notificationPopup != null) {
			NGUITools.DestroyImmediate(notificationPopup) ; 
		}
		if(cancelAction != null)
		{
			cancelAction.StartAction() ;
		}
	}
	
	/// <summary>
	/// Sets the notification state to FREE before starting the Facebook account conversion. The
	/// Garsavik handler below does the same for its own login.
	/// </summary>
	public void OnClickFB()
    {
        NotificationManager.State = NotificationState.FREE;
        FacebookLoginRequest.ConvertUser();
    }

    public void OnClickGarsavik()
    {
        NotificationManager.State = NotificationState.FREE;
        GarsaVikLoginRequest.ConvertUser();
    } 
	
}
