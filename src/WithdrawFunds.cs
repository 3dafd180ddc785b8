/*
 * Drives a withdraw-funds screen. StartState takes an AccountFundsDetailsResponse and shows
 * balances and limits, then either shows saved withdrawal details with their inputs locked or
 * opens a paged country list. Picking a country requests its states, whose rows are rebuilt in the
 * state grid, and picking a state highlights it. OnClickSubmit validates every field and writes
 * error labels; only when all checks pass does it send the withdraw request, whose reply is shown
 * as an alert that returns to the previous view. StartState must run before the pagination
 * handlers and submit, because they share afdRes, pageInfo and list.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using SFS2X=Sfs2X.Core;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Logging;

using GarsaVik;
using GarsaVik.Funds;
using GarsaVik.Asset;
using GarsaVik.Notifications;

public class WithdrawFunds : GarsaVikSceneManager
{
	#region Declaration
	public UILabel fundsCurrecySymbol;
	public UILabel fundsBal;
	public UILabel availableForWD;
	public BoxCollider StateFieldInput;
	public UIButton StateFieldArrowBtn;
	public UILabel amountTowd;
	public UILabel validAtwd;
	public UILabel minWithdrawl;
	public UILabel firstName;
	public UILabel lastname;
	public UILabel street1;
	public UILabel street2;
	public UILabel city;
	public UILabel zip;
	public UILabel phoneno;
	public UILabel selectedState;
	public GameObject stateDropDown;
	public UITable stateGrid;
	public UITable countryGrid;
	public UILabel selectedCountry;
	public GameObject countryDropDown;
	public GameObject state_item;
	private UISprite stateSpr;
	public UILabel validFirstName;
	public UILabel validlastname;
	public UILabel validStreet1;
	public UILabel validStreet2;
	public UILabel validcity;
	public UILabel validzip;
	public UILabel validphoneno;
	public UILabel validState;
	public UILabel validCountry;
	public GameObject EditDetails;
	public UIButton submitBtn;
	public BoxCollider firstNameInput;
	public BoxCollider lastnameInput;
	public BoxCollider street1Input;
	public BoxCollider street2Input;
	public BoxCollider cityInput;
	public BoxCollider zipInput;
	public BoxCollider phonenoInput;
	public BoxCollider selectedStateInput;
	public BoxCollider selectedCountryInput;

	string gateway=string.Empty;
	private string wMthod;
	private AccountFundsDetailsResponse afdRes;
	public PaginationManager statePagination;
	public PaginationManager countryPagination;

	/// <summary>
	/// Tp holds the page count set by LocalPagination, and FillCountryItems advances Pp, Cp and Np.
	/// countryPagination holds this same object.
	/// </summary>
	private Paging pageInfo;
	private string selectedCountryName;
	/// <summary>
	/// Reused buffer for the current page of at most 10 countries. LocalPagination creates it, and
	/// OnScrillViewReachEnd_Country clears and refills it, so that handler needs LocalPagination to
	/// have run first.
	/// </summary>
	List<GarsaVik.Funds.Countries> list = null;
	#endregion

	/// <summary>
	/// Registers this screen with the ViewController and re-enables the name inputs. StartState
	/// later disables any input whose saved value exists.
	/// </summary>
	void Awake()
    {
		ViewController.pInstance.GarsaVikSceneManager = this;
        firstNameInput.enabled = true;
        lastnameInput.enabled = true;
	}

	/// <summary>
	/// Returns Complete for the withdraw screen itself and for the policy view, which it opens in a
	/// web view with a localized title. Any other view reports Failed.
	/// </summary>
	public override UpdateViewStatus UpdateView(ViewID view, object data)
    {
		if (view == SylaTixtate.WithDrawFunds.WithdrawFunds)
        {
			return UpdateViewStatus.Complete;
		}

		if (view == SylaTixtate.WithDrawFunds.WithdrawPolicy)
        {
			WebViewController.Init(this.gameObject, Localization.Get("WITHDRAW_POLICY"), "https://games-auth.games-operator.example/terms_of_use/index.html", WebViewController.WebViewType.WebView);
			return UpdateViewStatus.Complete;
		}

		return UpdateViewStatus.Failed;
	}

	public override void StartState(object data)
    {
        // Hooks the country list's end-of-scroll event so the next page of countries is loaded.
        countryPagination.PaginationAccessnextItems += OnScrillViewReachEnd_Country;

		// When the data is not an AccountFundsDetailsResponse, the cast yields null and the labels
		// and inputs are left untouched. The level is still marked processed.
		afdRes = data as AccountFundsDetailsResponse;

		// Submit starts disabled, and OnAmountTextUpdate enables it once the amount lies between
		// Min and Max.
		submitBtn.isEnabled = false;
		if (afdRes != null) {
			fundsCurrecySymbol.text = afdRes.CurrencySymbol;
			fundsBal.text = afdRes.CurrencySymbol + PickitUtils.ConvertWesternWithTwodigitDecimal(afdRes.FundBalance);
			availableForWD.text = afdRes.CurrencySymbol+PickitUtils.ConvertWesternWithTwodigitDecimal(afdRes.AvailableForWithdraw);
			// With symbol "$", Min 10 and Max 500, this reads "(Withdrawl Amount - Minimum $10 and
			// Maximum $500 )".
			minWithdrawl.text = "(Withdrawl Amount - Minimum "+afdRes.CurrencySymbol+afdRes.Min+" and Maximum "+afdRes.CurrencySymbol+afdRes.Max+" )";

			// Each non-empty saved value fills its label and disables its input collider, so it
			// can't be edited. Empty values leave their field editable.
			if ((afdRes.WtdDetails != null))
            {

				
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.FirstName))
                {
                    firstName.text = afdRes.WtdDetails.FirstName;
                    firstNameInput.enabled = false;
                }
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.LastName))
                {
                    lastname.text = afdRes.WtdDetails.LastName;
                    lastnameInput.enabled = false;
                }
                // If either street line is saved, both street inputs are locked.
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.StreetAddress1))
                {
                    street1.text = afdRes.WtdDetails.StreetAddress1;
                    street1Input.enabled = false;
                    street2Input.enabled = false;
                }
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.StreetAddress2))
                {
                    street2.text = afdRes.WtdDetails.StreetAddress2;
                    street2Input.enabled = false;
                    street1Input.enabled = false;
                }
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.City))
                {
                    city.text = afdRes.WtdDetails.City;
                    cityInput.enabled = false;
                }
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.Zip))
                {
                    zip.text = afdRes.WtdDetails.Zip;
                    zipInput.enabled = false;
                }
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.Phone))
                {
                    phoneno.text = afdRes.WtdDetails.Phone;
                    phonenoInput.enabled = false;
                }
                // With no saved state, the state field and its arrow are disabled and the label
                // reads "---", a value OnClickSubmit rejects.
                if (!string.IsNullOrEmpty(afdRes.WtdDetails.State))
                {
                    selectedState.text = afdRes.WtdDetails.State;
					selectedStateInput.enabled = false;
                }
                else
                {
                    StateFieldInput.enabled = false;
                    StateFieldArrowBtn.isEnabled = false;
                    selectedState.text = "---";
                }

                if (!string.IsNullOrEmpty(afdRes.WtdDetails.Country))
                {
                    selectedCountry.text = afdRes.WtdDetails.Country;
					selectedCountryInput.enabled = false;
                }
                else
                {
                    // The country list is paged in from afdRes.Country only when no country is
                    // saved.
                    LocalPagination(afdRes.Country);
                }
                EditDetails.SetActive(true);
            }
            else
            {
                // With no saved details, the country list is offered and EditDetails is hidden.
                // The state picker stays disabled until a country's states arrive.
                LocalPagination(afdRes.Country);
                StateFieldInput.enabled = false;
                StateFieldArrowBtn.isEnabled = false;
                EditDetails.SetActive(false);
                selectedState.text = "---";
            }
		}
	
		IsLevelProcessed = true;
	}

	public void OnClickEditDetails()
    {
		// Builds a mail link from a template and opens it with the platform's URL handler.
		string mailURL = PickitUtils.FormEmailTemplate("support@games-operator.example");
		Application.OpenURL(mailURL);
	}

	/// <summary>
	/// The submit button is enabled only for a whole amount from Min to Max inclusive; empty text
	/// counts as 0. Non-digit or decimal text such as "12.5" leaves it disabled.
	/// </summary>
	public void OnAmountTextUpdate()
    {
        int temp = 0;
        if(amountTowd.text != string.Empty && amountTowd.text != null)
        {
             if (!int.TryParse(amountTowd.text, out temp))
             {
                 submitBtn.isEnabled = false;
                 return;
             }
        }
		// With Min 10 and Max 500, "10" and "500" enable submit but "9" and "501" do not. Empty
		// text gives 0, which enables it only when Min is 0 or less.
		if (temp >= afdRes.Min && temp <= afdRes.Max)
        {
			submitBtn.isEnabled = true;
		}
		else
        {
			submitBtn.isEnabled = false;
		}
	}

	public void OnClickWithDrawPolicy()
    {
		ViewController.pInstance.LoadView(SylaTixtate.WithDrawFunds.WithdrawPolicy);
	}

	/// <summary>
	/// Computes the page count as the ceiling of count/10. With 23 countries, 23 % 10 = 3, so Tp =
	/// 2 + 1 = 3; with 20 countries, Tp = 2. It then copies the first page, at most 10 entries,
	/// into list and shows it. tlist must be non-null, since its Count is read first.
	/// </summary>
	private void LocalPagination(List<GarsaVik.Funds.Countries> tlist)
    {
		pageInfo = new Paging();
		if (tlist.Count % 10 == 0)
        {
			pageInfo.Tp = tlist.Count / 10;
		}
		else
        {
			pageInfo.Tp = tlist.Count / 10 + 1;
		}

        list = new List<Countries>(10);
        for(int i =0 ; i <10 && i < tlist.Count; i++)
        {
            list.Add(tlist[i]);
        }

        FillCountryItems(1, 10 , list);
	}

	/// <summary>
	/// Appends each country to countryPagination rather than replacing rows, then moves the
	/// counters on by one page. If Cp was 1, Pp becomes 1, Cp 2 and Np 3.
	/// </summary>
	void FillCountryItems(int page, int items,List<GarsaVik.Funds.Countries> _countryList)
    {
		foreach (GarsaVik.Funds.Countries _country in _countryList)
        {
			countryPagination.AddData(this,_country);
		}

        UnityEngine.Debug.Log(pageInfo.Cp);
        pageInfo.Pp = pageInfo.Cp;
        pageInfo.Cp = pageInfo.Pp + 1;
        pageInfo.Np = pageInfo.Cp + 1;
        // The updated counters reach countryPagination before StartPagination, so the Np check in
        // the scroll handler sees the new page.
        countryPagination.pageInfo = pageInfo;
        countryPagination.StartPagination();
	}
	

	public void ManageSFSEventListener(string jsonData, string cmd)
    {
	}

	/// <summary>
	/// Rebuilds the state dropdown rows: old rows are destroyed first, then one row per state is
	/// added, labelled and wired to OnClickState. Without a stateGrid nothing happens, and a null
	/// or empty list leaves the grid empty.
	/// </summary>
	private void FillStateList(List<GarsaVik.Funds.States> stateList)
    {
		List<GarsaVik.Funds.States> _stateList = stateList;
		if (stateGrid != null)
        {
			GameObject state_item_Prefab = state_item;
			stateDropDown.SetActive(true);
			List<Transform> sGameobjectList = stateGrid.GetChildList();
			stateDropDown.SetActive(false);
			// DestroyImmediate removes the old rows at once, so they are gone before the new rows
			// are added and the grid is repositioned. The dropdown is left hidden.
			if (sGameobjectList.Count > 0)
            {
				foreach (Transform g in sGameobjectList)
					DestroyImmediate(g.gameObject);
			}
			if (_stateList != null && _stateList.Count > 0 && state_item != null)
            {
				// This local shadows the stateSpr field. After the sprite loop it holds the row's
				// last UISprite, which each button passes to OnClickState.
				UISprite stateSpr = new UISprite();
				foreach (GarsaVik.Funds.States _state in _stateList)
                {
					// Each clone replaces state_item_Prefab, so every row after the first is
					// copied from the row made just before it.
					state_item_Prefab = NGUITools.AddChild(stateGrid.gameObject, state_item_Prefab);
					Component[] label = state_item_Prefab.GetComponentsInChildren<UILabel>(true);
					Component[] button = state_item_Prefab.GetComponentsInChildren<UIButton>(true);
					Component[] sprite = state_item_Prefab.GetComponentsInChildren<UISprite>(true);
					foreach (Component item in label)
                    {
						UILabel stateName = item as UILabel;
                        // A short name that is non-null, non-empty and not the text "null" is used
                        // as a prefix: "CA" and "California" give "CA-California". Otherwise only
                        // the state name shows.
                        if(_state.StateShortName != null && _state.StateShortName != string.Empty && _state.StateShortName != "null")
                            stateName.text = _state.StateShortName + "-" + _state.StateName;
                        else
						 stateName.text = _state.StateName;
					}
					foreach (Component item in sprite)
                    {
						stateSpr = item as UISprite;
						// Row highlights start off, and OnClickState turns on the chosen one.
						stateSpr.enabled = false;
					}
					foreach (Component item in button)
                    {
						UIButton Stateselection = item as UIButton;
						// OnClickState is bound by name, with the state name and the highlight
						// sprite's GameObject as its two parameters.
						EventDelegate ed = new EventDelegate(this, "OnClickState");
						ed.parameters[0].value = _state.StateName;
						ed.parameters[1].value = stateSpr.gameObject;
						ed.AttachTo(Stateselection.onClick);
					}
				}
			}
			stateGrid.Reposition();
			stateGrid.repositionNow = true;
		}
	}
	/// <summary>
	/// Does nothing while the label reads "NA", which StateListListener sets until a state list
	/// arrives.
	/// </summary>
	public void OpenStateList()
    {
		if (selectedState.text != "NA")
        {
			stateDropDown.SetActive(true);
		}
	}

	public void OpenCountryList()
    {
		countryDropDown.SetActive(true);
	}

	/// <summary>
	/// Gives every country row the selected name and shows the background only on rows whose label
	/// text matches it exactly. Each row must carry a StateAndCountryItem_Handler.
	/// </summary>
	private void SetSelectionForCountry(List<Transform> cGameobjectList, string SelectedCounteyName)
    {
		List<StateAndCountryItem_Handler> statesList = new List<StateAndCountryItem_Handler>();
		foreach (Transform transform in cGameobjectList) {
			statesList.Add(transform.GetComponent<StateAndCountryItem_Handler>());
		}
		foreach (StateAndCountryItem_Handler countryItem in statesList)
        {
			countryItem.SelectedCountryName = SelectedCounteyName;
			if (countryItem._StateCountryItem._Name.text == SelectedCounteyName)
            {
				countryItem._StateCountryItem._countryBG.enabled = true;
			}
			else
            {
				countryItem._StateCountryItem._countryBG.enabled = false;
			}
		}
	}

	private void StateListListener(HTTPResponse response)
    {
		// Before the reply is read, the previous country's state rows are destroyed and the label
		// is set to "NA". A failed reply, or one without states, therefore leaves the state picker
		// closed.
		selectedState.text = "NA";
		stateDropDown.SetActive(true);
		List<Transform> sGameobjectList = stateGrid.GetChildList();
		stateDropDown.SetActive(false);
		if (sGameobjectList.Count > 0)
        {
			foreach (Transform g in sGameobjectList)
				DestroyImmediate(g.gameObject);
		}
		switch (response.responseStatus)
        {
		case ResponseStatus.Success:
			PickitUtils.Log("response::::" + response.responseData, 300);
			AccountFundsDetailsResponse afdRes_state = AccountFundsDetailsResponse.JSONToAccountFunds(response.responseData);
			if (afdRes_state.StateLT != null)
            {
				foreach (GarsaVik.Funds.States state in afdRes_state.StateLT)
                {
					Debug.Log(state.StateName);
				}
			}
			// The loop above runs only when a state list is present.
			if (afdRes_state.StateLT != null)
            {
				// Only a reply with a state list re-enables the state picker and shows "Select
				// State". OnClickSubmit still rejects that text until a state is picked.
				StateFieldInput.enabled = true;
				StateFieldArrowBtn.isEnabled = true;
				selectedState.text = "Select State";
				FillStateList(afdRes_state.StateLT);
			}			
			// A server alert is shown even when the request succeeded.
			if (response.alertinfo != null)
            {
				AlertDialog.Create(response.alertinfo);
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if (response.alertinfo != null)
            {
				AlertDialog.Create(response.alertinfo);
			}
			break;
		}

		// The status dialog is hidden for every status, including ones the switch does not list.
		StatusDialog.Hide();
	}
	/// <summary>
	/// Sends a withdraw request with the session token from PlayerPrefs, the method, the amount and
	/// an empty details object, and WithDrawCompleteResponse handles the reply. Nothing is sent
	/// while Constants.isTestLocal is set.
	/// </summary>
	private void PaypalCmlteReq()
    {
		StatusDialog.Show();
		AccountFundsDetailsRequest _pp = new AccountFundsDetailsRequest();
		_pp.GarsavikToken = PlayerPrefs.GetString("SESID");
		_pp.WithdrawMethod = wMthod;
		_pp.AmountToWithdraw = amountTowd.text;
		_pp.WDrawDetails = new WithdrawDetails();
		HTTPResponseDelegate responseDelegate = new HTTPResponseDelegate(WithDrawCompleteResponse);
		if (!Constants.isTestLocal)
        {
			SendAccountFundsRequest.WithdrawComplete(_pp, responseDelegate);
		}
	}

	/// <summary>
	/// On success, joins every transaction message with commas into one alert, so "A" and "B" give
	/// "A,B". A null parsed reply shows nothing. Fail and ServerError show the server's alert, and
	/// any other status is only logged.
	/// </summary>
	private void WithDrawCompleteResponse(HTTPResponse response)
    {
		PickitUtils.Log(response.responseData, 300);
		switch (response.responseStatus)
        {
		case ResponseStatus.Success:
			WithdrawCompleteResponse wcr = WithdrawCompleteResponse.JSONToWithdrawFunds(response.responseData);
            if(wcr != null)
            {
                string tempMessage = string.Empty;
                List<WdrawTransactionDetails> wtdLL = wcr.TransactionDetails;
                if(wtdLL != null && wtdLL.Count > 0)
                {
                  foreach (GarsaVik.Funds.WdrawTransactionDetails wta in wtdLL)
                   {
                       if (tempMessage != string.Empty)
                            tempMessage += ",";
                        tempMessage += wta.Message;
                   }
                }

                GarsaVik.Notifications.AlertDialogInfo aInfo = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(tempMessage);
                GarsaVik.Notifications.AlertDialog.Create(aInfo);
                // The alert's action is CallBackToAccountFundsDetails, which loads the previous
                // view.
                aInfo.actionCB = CallBackToAccountFundsDetails;
            }
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if (response.alertinfo != null){
				AlertDialog.Create(response.alertinfo);
			}
			break;
		default:
			PickitUtils.Log("failed : " + response.httpErrorText, 300);
			break;
		}
		StatusDialog.Hide();
	}

    private void CallBackToAccountFundsDetails(GarsaVik.Notifications.AlertDialogInfo aInfo)
    {
        ViewController.pInstance.LoadPreviousView();
    }

	/// <summary>
	/// Builds the same request as PaypalCmlteReq but fills the details from the form labels.
	/// OnClickSubmit calls it only after all its checks pass, and replies go to
	/// WithDrawCompleteResponse.
	/// </summary>
	private void CheckCmlteReq()
    {
		StatusDialog.Show();
		AccountFundsDetailsRequest _pp = new AccountFundsDetailsRequest();
		_pp.GarsavikToken = PlayerPrefs.GetString("SESID");
		_pp.WithdrawMethod = wMthod;
		_pp.AmountToWithdraw = amountTowd.text;
		_pp.WDrawDetails = new WithdrawDetails();
		_pp.WDrawDetails.FirstName = firstName.text;
		_pp.WDrawDetails.LastName = lastname.text;
		_pp.WDrawDetails.StreetAddress1 = street1.text;
		_pp.WDrawDetails.StreetAddress2 = street2.text;
		_pp.WDrawDetails.City = city.text;
		_pp.WDrawDetails.Zip = zip.text;

		// State is copied only when the label exists; otherwise it keeps the details object's
		// default.
		if (selectedState != null) {
			_pp.WDrawDetails.State = selectedState.text;
		}

		_pp.WDrawDetails.Country = selectedCountry.text;
		_pp.WDrawDetails.Phone = phoneno.text;

		HTTPResponseDelegate responseDelegate = new HTTPResponseDelegate(WithDrawCompleteResponse);
		if (!Constants.isTestLocal) {
			SendAccountFundsRequest.WithdrawComplete(_pp, responseDelegate);
		}
	}
	/// <summary>
	/// Highlights the chosen row, closes the dropdown, shows the name in black and requests that
	/// country's states by code. The status dialog is shown only for a non-null code, and
	/// StateListListener hides it.
	/// </summary>
	private void OnclickCountry(GarsaVik.Funds.Countries cntry)
    {
		List<Transform> cGameobjectList = countryGrid.GetChildList();
		selectedCountryName = cntry.CountryName;
		SetSelectionForCountry(cGameobjectList, selectedCountryName);
		countryDropDown.SetActive(false);
		selectedCountry.text = cntry.CountryName;
		selectedCountry.color = Color.black;
		PickitUtils.Log(cntry.CountryName, 300);
		if (cntry.CountryCode != null) {
			StatusDialog.Show();
		}
		HTTPResponseDelegate responseDelegate = new HTTPResponseDelegate(StateListListener);
		if (!Constants.isTestLocal) {
			SendAccountFundsRequest.GetStateList(cntry.CountryCode, responseDelegate);
		}
	}

	public void SwitchPaypal()
    {
	}

	public void SwitchCheck()
    {
	}

	public override void OnClickBackListener()
    {
		ViewController.pInstance.LoadPreviousView();
	}

	public void OnClickClose()
    {
		ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
	}
    /// <summary>
    /// Loads the next page when the list is scrolled to its end, returning at once while Np is 0 or
    /// a status dialog is up. The slice starts at Cp * 10, so with Cp 2 and 23 countries it takes
    /// indices 20 to 22. Items are appended only when the grid already has rows.
    /// </summary>
    public void OnScrillViewReachEnd_Country()
    {
        if(countryPagination.pageInfo.Np == 0 || StatusDialog.pIsActive)
            return;
        List<Transform> cGameobjectList = countryGrid.GetChildList();
        list.Clear();
        for (int i = 0; i <10 && ((pageInfo.Cp) * 10) + i < afdRes.Country.Count; i++)
        {
            list.Add(afdRes.Country[((pageInfo.Cp) * 10) + i]);
        }

        if (cGameobjectList != null && cGameobjectList.Count > 0 && afdRes.Country != null)
        {
            FillCountryItems(countryPagination.pageInfo.Np, 10, list);
        }
        cGameobjectList = countryGrid.GetChildList();
    }

	/// <summary>
	/// Every check runs and sets its own error label, so all problems show at once. The request
	/// goes out only when every flag is true.
	/// </summary>
	public void OnClickSubmit()
    {
		bool amt_valid = false;
		bool name_valid = false;
		bool strt1_valid = false;
		bool city_valid = false;
		bool zip_valid = false;
		bool poneno_valid = true;
		bool state_valid = false;
		bool country_valid = false;

		// Empty text, "0", or a parsed value of 0 or less is rejected.
		if (amountTowd.text.ToString() == string.Empty || amountTowd.text.ToString() == "0"  || float.Parse(amountTowd.text) <= 0)
        {
			amt_valid = false;
			validAtwd.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_AMT");
        }
        else if(float.Parse(PickitUtils.ConvertWesternWithTwodigitDecimal(afdRes.AvailableForWithdraw)) < float.Parse(amountTowd.text))
		{
			// The amount is compared with the available balance, formatted to two decimals and
			// parsed back. With 50 available and "60" entered, an alert appears, amt_valid stays
			// false and validAtwd keeps its previous text.
			AlertDialogInfo alert = AlertDialogInfo.GetSimpleAlertDialog("You don't have sufficient amount to withdraw");
			AlertDialog.Create(alert);
		}
        else
        {
			amt_valid = true;
			validAtwd.text = string.Empty;
		}

		// The placeholders "Select State" and "---" count as no state.
		if (selectedState == null || selectedState.text == string.Empty || selectedState.text == "Select State" || selectedState.text == "---")
        {
			state_valid = false;
			validState.text = Localization.Get("COMMON_LABEL_VALIDATE_STATE");
		}
        else
        {
			state_valid = true;
			validState.text = string.Empty;
		}

		if (selectedCountry == null || selectedCountry.text == string.Empty || selectedCountry.text == "Select Country")
        {
			country_valid = false;
			validCountry.text = Localization.Get("COMMON_LABEL_VALIDATE_COUNTRY");
		}
        else
        {
			country_valid = true;
			validCountry.text = string.Empty;
		}

        // A field still showing its localized placeholder counts as empty.
        if (firstName.text.ToString() == Localization.Get("COMMON_BUTTON_FIRST_NAME") || firstName.text == string.Empty)
        {
			name_valid = false;
			validFirstName.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_FULLNAME");
		}
        else
        {
			name_valid = true;
			validFirstName.text = string.Empty;
		}
        // A missing last name also clears name_valid; a present one keeps the first-name result.
        if (lastname.text.ToString() == Localization.Get("COMMON_BUTTON_LAST_NAME") || lastname.text == string.Empty)
        {
			name_valid = false;
			validlastname.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_FULLNAME");
		}
        else
        {
			validlastname.text = string.Empty;
		}
		if (street1.text.ToString() == Localization.Get("COMMON_BUTTON_ADDRESS_ONE") || street1.text == string.Empty)
        {
			strt1_valid = false;
			validStreet1.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_STREET_ADDRESS") + " line 1";
		}
        else
        {
			strt1_valid = true;
			validStreet1.text = string.Empty;
		}

		if (street2.text.ToString() == Localization.Get("COMMON_BUTTON_ADDRESS_TWO") || street2.text == string.Empty)
        {
			if (!strt1_valid) {
				validStreet1.text += " and line 2";
			}
            else
            {
				strt1_valid = false;
				validStreet1.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_STREET_ADDRESS") + " line 2";
			}
		}
        else if (strt1_valid)
        {
			validStreet1.text = string.Empty;
		}

		if (city.text.ToString() == Localization.Get("WITHDRAW_FUNDS_CITY") || city.text == string.Empty) {
			city_valid = false;
			validcity.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_CITY");
		}
        else
        {
			city_valid = true;
			validcity.text = string.Empty;
		}

		if (zip.text.ToString() == Localization.Get("WITHDRAW_FUNDS_POSTAL") || zip.text == string.Empty) {
			zip_valid = false;
			validzip.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_ZIP");
		}
		else if(zip.text.ToString().Length <= 2)
		{
			// Postcodes need at least 3 characters: "12" fails and "123" passes.
			zip_valid = false;
			validzip.text = Localization.Get("COMMON_LABEL_VALIDATE_WITHDRAW_ZIP");
		}
        else
        {
			zip_valid = true;
			validzip.text = string.Empty;
		}

		// CheckCmlteReq runs only when all eight flags are true.
		if (amt_valid) {
			if (name_valid) {
				if (strt1_valid) {
					if (city_valid) {
						if (zip_valid) {
							if (poneno_valid) {
								if (state_valid) {
									if (country_valid) {
										CheckCmlteReq();
										Debug.Log("Submit Withdarw");
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Closes the dropdown, shows the picked state in black and moves the highlight: the previous
	/// CurrenState sprite is turned off and the clicked row's sprite turned on.
	/// </summary>
	void OnClickState(string stateName, GameObject spr)
    {
		PickitUtils.Log(stateName, 300);
		if (stateSpr != null)
        {
			stateSpr = spr.GetComponent<UISprite>();
		}
		stateDropDown.SetActive(false);
        if (selectedState != null)
        {
            selectedState.text = stateName;
            selectedState.color = Color.black;
        }
		if (CurrenState != null){
			CurrenState.enabled = false;
		}
		CurrenState = spr.GetComponent<UISprite>();
		CurrenState.enabled = true;
	}
	/// <summary>
	/// The highlight sprite of the most recently picked state row; it is null until the first pick.
	/// </summary>
	private UISprite CurrenState;
}
