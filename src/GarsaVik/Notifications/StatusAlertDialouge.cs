/*
 * Shows alert dialogs one at a time as NGUI popups under the scene manager, and queues any that
 * arrive while one is on screen. Create goes to CreateAlert, which shows the dialog at once when
 * no instance exists, or else stores it with its category and type in a static queue. Showing
 * picks a prefab from the config by category, instantiates it and passes the AlertDialogInfo to
 * the asset parser. DestroyAlert removes the current popup, clears the static instance and shows
 * the next queued entry, so dialogs appear in arrival order.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GarsaVik.Notifications;
using GarsaVik.Asset;
using static GarsaVik.GarsaVikSceneManager;

namespace GarsaVik.Notifications
{

		public class AlertDialog : PopupManager {

		public AssetParser	_Parser = null;

		private AlertDialougeItem						mThisItem = null;

		public struct AletDialougeObject
		{
				public AlertDialogInfo					AInfo;
				public AlertDialougeCategory			Category;
				public AlertDialougeTypeID				TypeID;
		}

		private static AlertDialog							mInstance				= null;
		private static AlertDialougeConfig					mThisConfig				= null;
		private static Queue<AletDialougeObject>    _mAlertCollection;		// queue to manage the messages


		/// <summary>
		/// Reloads from Resources on each read when ApplicationConfig names a config; if nothing is
		/// loaded, an empty config is created and a critical error is logged, so the getter never
		/// returns null.
		/// </summary>
		public static AlertDialougeConfig pThisConfig{
				get{
						if (ApplicationConfig.Instance._AlertDialougeConfig != null)
								mThisConfig = Resources.Load<AlertDialougeConfig>(ApplicationConfig.Instance._AlertDialougeConfig.AssetName);
						if (mThisConfig == null)
						{
								mThisConfig = ScriptableObject.CreateInstance<AlertDialougeConfig>();
								PickitUtils.LogCriticalError("Unable to load Status Diag Config");
						}
						return mThisConfig;
				}
		}

		/// <summary>
		/// True while a dialog created by ShowAlertDialouge is still on screen.
		/// </summary>
		public static bool IsActive	{ get{ return mInstance != null;}}

		/// <summary>
		/// Shows the Status Dialog
		/// </summary>
		/// <param name="aInfo">Description of the Dialog</param>
		public static void Create (AlertDialogInfo aInfo)
		{
				CreateAlert(aInfo);
		}

		/// <summary>
		/// Shows the Status Dialog
		/// </summary>
		/// <param name="aInfo">Description of the Dialog</param>
		public static void Create (AlertDialogInfo aInfo, AlertDialougeCategory category, AlertDialougeTypeID typeId = AlertDialougeTypeID.NONE)
		{
				CreateAlert(aInfo,category,typeId);
		}

    public override void OnClickBackListener()
    {
    }

    /// <summary>
    /// Destroys the Pop up Object
    /// </summary>
    public void DestroyAlert()
    {
				// Clears the static reference only if it points at this dialog, then shows at most
				// one queued entry, which becomes the new instance.
				GameObject.Destroy(this.gameObject);
				if (mInstance == this) mInstance = null;
        RefreshQueue();
    }

		// clear alert message queue 
		public static void ClearAllAlerts()
		{
				if (_mAlertCollection != null)
				{
						_mAlertCollection.Clear();
				}
				// Discards queued dialogs only; a dialog already on screen stays.
				_mAlertCollection = new Queue<AletDialougeObject>();

				PickitUtils.Log("[Alert Dialouge] ClearAllAlerts");
		}

		// removing ref from the list
		private static void RefreshQueue()
		{
				// If showing the dequeued entry fails, the instance stays null and the remaining
				// entries wait until another dialog is shown and destroyed.
				if (_mAlertCollection != null && _mAlertCollection.Count > 0)
				{
						AletDialougeObject	obj		= _mAlertCollection.Dequeue();
						ShowAlertDialouge(obj.AInfo,obj.Category,obj.TypeID);	
				}
		}
		/// <summary>
		/// Creates the dialog
		/// </summary>
		/// <param name="aInfo">Information related to the Dialog</param>
		private static void CreateAlert(AlertDialogInfo aInfo
		                                , AlertDialougeCategory category = AlertDialougeCategory.Default
		                                , AlertDialougeTypeID typeId = AlertDialougeTypeID.NONE)
		{
				// if popup is already active ,add the message to the list until the previous popup is destroyed
				if (mInstance == null)
						ShowAlertDialouge(aInfo, category, typeId);
				else {	// adding data to queue 
						// The queue is created on the first dialog that has to wait.
						if (_mAlertCollection == null)
								_mAlertCollection = new Queue<AletDialougeObject> ();

						_mAlertCollection.Enqueue (new AletDialougeObject () {AInfo = aInfo
								, Category = category
								, TypeID = typeId});

						PickitUtils.Log ("[Alert Dialouge] Alert Dialouge Queued \n AInfo : " + aInfo.message.ToString ());
				}
		}



		//for returning AlertDialougeItem item from configfile  
		private static AlertDialougeItem GetAlertDialougeItem(AlertDialougeCategory category = AlertDialougeCategory.Default
		                                                      , AlertDialougeTypeID typeId = AlertDialougeTypeID.NONE)
		{
				AlertDialougeItem			item			= null;

				if ( pThisConfig != null && pThisConfig._Types != null && pThisConfig._Types.Count > 0)
				{
						// Takes the first entry with the requested category and a prefab;
						// otherwise it falls back to the first entry if that one has a prefab,
						// else null; e.g. a category with no entry uses _Types[0].
						item				= pThisConfig._Types.Find(x=>x._Category == category
						                                              && x._PrefabRef != null);
						if (item == null 
						    && pThisConfig._Types[0]._PrefabRef != null)
								item			= pThisConfig._Types[0];
				}
				else
						PickitUtils.LogCriticalError("Unable to load Alert Diag Item");

				return item;
		}

				/// <summary>
				/// Returns true only when the prefab was instantiated under the scene manager and
				/// carries an AlertDialog component; a null aInfo returns false with no log.
				/// </summary>
				private static bool ShowAlertDialouge(AlertDialogInfo aInfo
				                                      , AlertDialougeCategory category
				                                      , AlertDialougeTypeID typeId)
				{
						AlertDialougeItem		pData			= null;
						pData = GetAlertDialougeItem(category, typeId);

						if (pData != null)
						{
								if (aInfo != null)
								{
										PickitUtils.Log("[Alert Dialouge] Created New Alert Dialouge \n AInfo : " + aInfo.message.ToString());

										if (ViewController.pInstance.GarsaVikSceneManager != null )
										{
												// mInstance is assigned before the component check,
												// so a prefab without AlertDialog leaves it null,
												// and the next Create call shows its dialog at once
												// instead of queueing it.
												mInstance = NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, pData._PrefabRef).GetComponent<AlertDialog>();

												if (mInstance != null)
												{
														mInstance._Parser.SetAsset<AlertDialog>(mInstance, aInfo);

														mInstance.mThisItem	= pData;

														return true;

												}
												else
														PickitUtils.LogCriticalError("[Status Dialouge] unable to crete reference");
										}
										else
												PickitUtils.Log("[Status Dialouge] unable to crete reference");
								}
						}
						else
								PickitUtils.LogCriticalError("Ubable to get alert diag for category : " + category.ToString() + " || Type : " + typeId.ToString());

			return false;
		}
		}
	}
