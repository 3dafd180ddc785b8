/*
 * Runs the chip purchase screen. It shows the player's chip balance, builds a row for each product
 * package whose type has a template, and forwards package clicks, promo codes and back presses to
 * the InAppPurchase singleton. Awake registers this screen as the target of all payment callbacks
 * and as ViewController's scene manager, and StartState fills the balance and the package list.
 * When payment initialisation reports 200, the package rows are destroyed and rebuilt. Completion,
 * failures and cancels either leave the screen through ReturnFromBuyChips or raise alerts whose
 * answers come back to AlertDialogActionListener.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJSON;
using SFSAbstract;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.Payment;
using GarsaVik.NetworkServices;

namespace GarsaVik.Payment
{
	public class Buychips : GarsaVikSceneManager,IOnClickBuyChipPackage {

		public UILabel chipBalanceLbl; //Available Chip Balance Setting Perameter
		public UIGrid packageGrid; // Package Grid to Display all Available Package Display Template in Grid
		public GameObject packageTemplate; // This Template Will be Add to the Package Grid
		public UILabel promoCode; //Perameter for refering the Promocode field
		public UILabel promoCodeValidation; //Label to Display the Error Message.

		public UITable _ParentUITable;
		public GameObject _DefaultPackage;
		public GameObject _BonusPackage;
		public GameObject _FreeChipsPackage;
		
		private string errorMessage;
	
	#region MonoBehaviour Event Callback
		
		/// <summary>
		/// Overwrites whatever payment handlers another view left on the InAppPurchase singleton.
		/// </summary>
		private void Awake()
		{			
			JalvabexUtils.Log("called", LogLevel.VERBOSE);
			Init();
			ViewController.pInstance.GarsaVikSceneManager = this;			
		}
		
	#endregion MonoBehaviour Event Callback
				
	#region GarsaVikSceneManage
			
		public override void StartState(object data)
		{			             
			FillChipBalance();       
			
			FillProdutInfo();
		}
		
		/// <summary>
		/// Accepts only the buy chips view id; any other id reports Failed.
		/// </summary>
		public override UpdateViewStatus UpdateView(ViewID view, object data)
		{
			if(view == SylaTixtate.BuyChips.BuyChips)
			{
				return UpdateViewStatus.Complete;
			}
			return UpdateViewStatus.Failed;
		}
	
		/// <summary>
		/// When a transaction is in progress, marked by a non-empty ReferenceID, the back press
		/// cancels it through InAppPurchase instead of leaving; otherwise the screen is left at
		/// once. The status dialog shown first is not hidden here.
		/// </summary>
		public override void OnClickBackListener()
		{
			JalvabexUtils.Log("CloseBtnClicked", LogLevel.VERBOSE);			
			StatusDialog.Show();    
			if(!string.IsNullOrEmpty(UserTransactionInfo.ReferenceID))
			{
				InAppPurchase.Instance.Cancel("Transaction canceled by user.",false);
			}
			else
			{
				ReturnFromBuyChips();
			}
		}
		
		public override void LoadViewFailed(LoadViewError errorType, AlertDialogInfo alert, object pResponseData)
		{
			
		}
	
	#endregion GarsaVikSceneManage
			
	#region Init
		
		private void Init()
		{
			InAppPurchase.Instance.paymentInit = new PaymentInit(this.PaymentInit);
			InAppPurchase.Instance.paymentInitFailed = new PaymentInitFailed(this.PaymentInitFailed);
			InAppPurchase.Instance.paymentPendingTransactionInit = new PaymentPendingTransactionInit(this.PaymentPendingTransactionInit);
			InAppPurchase.Instance.paymentPendingTransactionCompleted = new PaymentPendingTransactionCompleted(this.PaymentPendingTransactionCompleted);
			InAppPurchase.Instance.paymentPendingTransactionFailed = new PaymentPendingTransactionFailed(this.PaymentPendingTransactionFailed);
			InAppPurchase.Instance.paymentCompleted = new PaymentCompleted(this.PaymentCompleted);
			InAppPurchase.Instance.paymentFailed = new PaymentFailed(this.PaymentFailed);
			InAppPurchase.Instance.paymentCancled = new PaymentCancled(PaymentCancelled);
		}
		
		private void DeInit()
		{
			InAppPurchase.Instance.paymentInit = null;
			InAppPurchase.Instance.paymentInitFailed = null;		
			InAppPurchase.Instance.paymentPendingTransactionInit = null;
			InAppPurchase.Instance.paymentPendingTransactionCompleted = null;
			InAppPurchase.Instance.paymentPendingTransactionFailed = null;		
			InAppPurchase.Instance.paymentCompleted = null;
			InAppPurchase.Instance.paymentFailed = null;
			InAppPurchase.Instance.paymentCancled = null;			
		}
		
		private void ClearSession()
		{		
			DeInit();
		}
		
	#endregion Init
	
	#region Action Listener
		
		/// <summary>
		/// Goes to the lobby instead of back when the player has a stored SESID session, is logged
		/// in to SFSManager and came from the login scene, so in that case leaving the shop does
		/// not return to login; every other case loads the previous view.
		/// </summary>
		public void ReturnFromBuyChips()
		{		
			if(PlayerPrefs.HasKey("SESID") && SFSManager.IsSfsLoggedIn && ViewController.pInstance.PrevoiusView.Scene==SylaTixtate.Login.Scene)
			{
				ViewController.pInstance.LoadView(ApplicationConfig.Instance.LobbyScreen);
			}     			
			else
			{
				ViewController.pInstance.LoadPreviousView();
			}		

		}
		
		/// <summary>
		/// Submits a game join for the user game id stored under AGID; the loading dialog is hidden
		/// here only when the request could not be submitted.
		/// </summary>
		private void RequestGameJoin()
		{						
			bool isSubmitted = false; 		
			StatusDialog.Show(Localization.Get("TITLE_LOADING"),Localization.Get("MSG_GAMEJOINING"));
			isSubmitted = SFSManager.RequestHandler.GameJoin(new SFSData(){
			UserGameId = PlayerPrefs.GetString("AGID")});    
						
			if(!isSubmitted)
			{
				StatusDialog.Hide();
			}		
		}
		
		public void InitPayPalResponse(string data)
		{
			JalvabexUtils.Log(data, LogLevel.VERBOSE);
		}
		
		/// <summary>
		/// Null, empty text and the placeholder ENTER PROMO CODE count as no code and show the
		/// validation message instead of calling ApplyPromoCode.
		/// </summary>
		public void OnClickPromoCodeVerification()
		{ 
			if(promoCode.text != null && promoCode.text !=string.Empty && promoCode.text != "ENTER PROMO CODE")
			{
				InAppPurchase.Instance.ApplyPromoCode(promoCode.text);
				StatusDialog.Show();
			}
			else
			{
				promoCodeValidation.text = "Please enter the promo code";
			}
		}
		
		/// <summary>
		/// Unlike the popup's listener, code 1003 and the CONTINUE, BACK and BUYCHIPS commands
		/// leave the screen through ReturnFromBuyChips. LOGIN only clears the callbacks. CLOSE and
		/// other commands go to GarsaVikNetworkManager before the status dialog is hidden.
		/// </summary>
		public void AlertDialogActionListener(AlertDialogInfo alertInfo)
		{
			if(alertInfo!=null)
			{
				if(alertInfo.message.Code=="1003")
				{
					ReturnFromBuyChips();
						return;
				}
				else if(alertInfo.command.Equals("CLOSE"))
				{
				}
				else if(alertInfo.command.Equals("LOGIN"))
				{
					DeInit();
					return;
				}
				else if(alertInfo.command.Equals("CONTINUE") || alertInfo.command.Equals("BACK") || alertInfo.command.Equals("BUYCHIPS"))
				{
					ReturnFromBuyChips();
					return;
				}
	
				GarsaVikNetworkManager.AlertDialogActionListener(alertInfo);
			}
			StatusDialog.Hide();
		}
		
			
		/// <summary>
		/// The name is looked up as a package instance id in ProductManager; an unknown id shows a
		/// not-found alert instead of buying.
		/// </summary>
		public void OnClickedPackage(string name)
		{
			JalvabexUtils.Log("called ", LogLevel.VERBOSE);
			ProductInfo package = ProductManager.Instance.GetPackageByInstanceId(name);			
			if(package!=null)
			{			
				InAppPurchase.Instance.Buy(package);
			}
			else
			{
				JalvabexUtils.Log("Package not found.",LogLevel.VERBOSE);
				AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_PACKAGE_NOT_FOUND"),null);
				AlertDialog.Create(alertInfo);
				StatusDialog.Hide();
			}
		}
	
	#endregion Action Listener
				
		/// <summary>
		/// Builds one row per package id from ProductManager, skipping empty ids and ids with no
		/// package.
		/// </summary>
		private void FillProdutInfo()
		{
			JSONNode jArr = ProductManager.Instance.GetAllPackageIdsAsJSONArray();
			if(jArr!=null && jArr.Count > 0 && _ParentUITable != null)
			{
				for(int i=0; jArr.Count > i; i++)
				{
					string packageId = (string)jArr[i];
					if(packageId!=null && packageId.Length >0)
					{
						ProductInfo product = ProductManager.Instance.GetPackage(packageId);
						if(product != null)
						{											
							GameObject packageTempelate = null;
							// Template choice by Packagetype: null or DEFAULT uses
							// _DefaultPackage, PRIDIS uses _BonusPackage and CHIPS uses
							// _FreeChipsPackage. Any other type, or an unassigned template, adds
							// no row.
							if(product.Packagetype==null ||"DEFAULT".Equals(product.Packagetype))
							{
								packageTempelate = _DefaultPackage;
							}
							else if(product.Packagetype!=null && "PRIDIS".Equals(product.Packagetype))
							{
								packageTempelate = _BonusPackage;
							}
							else if(product.Packagetype!=null && "CHIPS".Equals(product.Packagetype))
							{
								packageTempelate = _FreeChipsPackage;
							}
							
							if(packageTempelate!=null)
							{
								packageTempelate = NGUITools.AddChild(_ParentUITable.gameObject, packageTempelate);
								// The row's AssetParser gets the product, the new row, the user's
								// currency info and this screen, which implements
								// IOnClickBuyChipPackage.
								packageTempelate.GetComponent<AssetParser>().SetAsset(this,new object[] { product, packageTempelate, InAppPurchase.Instance.UserInfo.CurrencyInfo,this});
							}
						}
					}
				}							
				_ParentUITable.Reposition();
			}
			
			// Set even when no rows were built, so the level counts as processed after an empty or
			// missing package list.
			IsLevelProcessed = true;
		}
	
		
		//Method to fill the Users chip Balance.
		void FillChipBalance()
		{		
			string balence = InAppPurchase.Instance.UserInfo.Balance;
			if(chipBalanceLbl!=null)
			{				
				if(!balence.Trim().Equals(string.Empty))
				{					
					double chips = Convert.ToDouble(balence);
					balence = JalvabexUtils.ConvertWesternFormat(chips);						
					chipBalanceLbl.text = balence;					
				}
				else
				{
					chipBalanceLbl.text = "0";
				}
			}
		}
		
		public void PaymentInit(int statusCode, string result)
		{		
			JalvabexUtils.Log("called",LogLevel.VERBOSE);
			// Only status 200 rebuilds the list. Both the package grid and the parent table are
			// emptied first with DestroyImmediate, so the rows FillProdutInfo adds do not sit
			// beside the old ones.
			if(statusCode == 200)
			{
				StatusDialog.Hide();
				
				if(packageGrid!=null)
				{
					List<Transform> transformList = packageGrid.GetChildList();							
					foreach(Transform trans in transformList)
					{
						NGUITools.DestroyImmediate(trans.gameObject);										
					}
					packageGrid.repositionNow = true;
				}
				
				if(_ParentUITable!=null)
				{
					List<Transform> transformList = _ParentUITable.GetChildList();							
					foreach(Transform trans in transformList)
					{
						NGUITools.DestroyImmediate(trans.gameObject);										
					}
					_ParentUITable.repositionNow = true;
				}
				
				FillProdutInfo();
			}
			StatusDialog.Hide();
		}
		
		
		/// <summary>
		/// Init failures with an alert are answered by GarsaVikNetworkManager's listener; without
		/// one the screen is left.
		/// </summary>
		public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
		{		
			JalvabexUtils.Log("called",LogLevel.VERBOSE);
			if(aInfo!=null)
			{
				aInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);
				AlertDialog.Create(aInfo);
				StatusDialog.Hide();
			}
			else
			{
				ReturnFromBuyChips();
				StatusDialog.Hide();
			}
		}
		
		
		public void PaymentPendingTransactionInit()
		{	
			JalvabexUtils.Log("called",LogLevel.VERBOSE);
		}
		
		public void PaymentPendingTransactionCompleted()
		{
			JalvabexUtils.Log("called",LogLevel.VERBOSE);
		}
		
		public void PaymentPendingTransactionFailed()
		{
			JalvabexUtils.Log("called",LogLevel.VERBOSE);
		}
		
		/// <summary>
		/// Refreshes the balance label before leaving, the last step of a successful purchase on
		/// this screen.
		/// </summary>
		public void PaymentCompleted(int statusCode, string result)
		{
			JalvabexUtils.Log("called",LogLevel.VERBOSE); 
			FillChipBalance();
			ReturnFromBuyChips();
		}
						
		/// <summary>
		/// Alert answers return to AlertDialogActionListener, which leaves the screen for BACK,
		/// CONTINUE, BUYCHIPS and code 1003.
		/// </summary>
		public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
		{
			JalvabexUtils.Log("called", LogLevel.VERBOSE);			
			if(aInfo!=null)
			{				
				aInfo.actionCB = new AlertResponseDelegate(AlertDialogActionListener);						
				AlertDialog.Create(aInfo);						
			}
			else
			{
				ReturnFromBuyChips();
				StatusDialog.Hide();
			}			
		}
		
		/// <summary>
		/// A null result leaves the screen directly; any other text becomes an alert with one OK
		/// button carrying the BACK command, answered by AlertDialogActionListener.
		/// </summary>
		public void PaymentCancelled(string result)
		{
			JalvabexUtils.Log("called  :"+result, LogLevel.VERBOSE);		
			if(result == null)
			{
				ReturnFromBuyChips();
			}
			else
			{
				AlertDialogInfo alertInfo = new AlertDialogInfo();
				alertInfo.message = new AlertMessage();
				alertInfo.message.Value = result;
				alertInfo.message.Actions = new List<AlertDialogAction>();
				
				AlertDialogAction buttonOne = new AlertDialogAction();
				buttonOne.Button = AlertButton.OK;
				buttonOne.Command = "BACK";							
				alertInfo.message.Actions.Add(buttonOne);	
				
				alertInfo.actionCB = new AlertResponseDelegate(AlertDialogActionListener);
				AlertDialog.Create(alertInfo);
			}
		}
				
	}
}
