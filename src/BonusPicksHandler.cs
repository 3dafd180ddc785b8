/*
 * Shows a user's bonus-pick history for one tournament at a time, with a drop-down to switch
 * tournaments. RequestBonusPicksHistory stores the header handler and fetches the tournament list.
 * The first tournament is chosen through FillBandInfo, which sets mUserGameID and posts a paged
 * history request. That response fills the header, the message and the pagination table.
 * mCurChosenBand, mUserGameID and mLastSelectedItem hold the current choice, shared by the
 * drop-down, the page requests and the row highlight.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.GamePlay;
using SimpleJSON;

public class BonusPicksHandler : MonoBehaviour ,IBonusPickTournamentSelect{

    public TeamHeaderItem _TeamDetails;
    public GarsaVik.Pagination.PaginationHandler _Pagination;
    public UILabel _Message;
    public UILabel _TeamLable;
    public GameObject _TeamDropDown;
    public UITable _TeamSelectionTable;
    public GameObject _TeamSelectPrefab;
    public TweenRotation _chevronTween;
//<--------------------- Fields --------------------->

    private SpotLightBand mCurChosenBand;

    /// <summary>
    /// The drop-down row highlighted now; FillBandInfo switches its highlight off before a new
    /// tournament is chosen.
    /// </summary>
    private GameObject mLastSelectedItem;

    /// <summary>
    /// Set by the tournament-list response; while it is null, OnChevButtonClick does nothing.
    /// </summary>
    private BonusPicksTournamentList BonusTournamentList;

    /// <summary>
    /// Stays null until a tournament is chosen, and RequestBonusPicks sends nothing while it is
    /// null.
    /// </summary>
    private string mUserGameID;

    private IBonusPicks handler;

    public void RequestBonusPicksHistory(string userGameId, IBonusPicks handler = null)
    {
        // The handler may be null; FillBonusPicksHistory only forwards header data when one was
        // given.
        this.handler = handler;
        RequestBonusPickTournaments(userGameId);
    }

    private void RequestBonusPickTournaments(string userGameId)
    {
        // The dialog is not hidden for a non-empty list, because FillBandInfo chains straight into
        // the history request, whose listener hides it.
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);

                GarsaVik.HTTPService.HTTPRequest lRequest = new GarsaVik.HTTPService.HTTPRequest();
                // The user game id is sent as the raw request data, not wrapped in a JSON object.
                lRequest.jsonData = userGameId;
                lRequest.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.GET_BONUS_PICKS_HISTORY_TOURNAMENTLIST;
                lRequest.responseCB = BonusPicksTournamentListener;
                GarsaVik.HTTPService.HTTPManager.Instance.GetRequest(lRequest, 50, true);
    }

    private void BonusPicksTournamentListener(HTTPResponse response) {

        switch (response.responseStatus)
        {
                    case ResponseStatus.Success:
                        BonusTournamentList = BonusPicksTournamentList.JSONToBonusPicksTournaments(response.responseData);
                        // Only the first tournament is loaded automatically; the rest are reached
                        // through the drop-down.
                        if (BonusTournamentList != null && BonusTournamentList.Tournaments != null && BonusTournamentList.Tournaments.Count > 0)
                        {
                            FillBandInfo(BonusTournamentList.Tournaments[0]);
                        }
                        else
                        {
                            StatusDialog.Hide();
                        }
                        break;
                    case ResponseStatus.Fail:
                    case ResponseStatus.ServerError:
                        if (response.alertinfo != null)
                        {
                            // Actions on this failure alert go to the shared network-manager
                            // listener.
                            response.alertinfo.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
                            GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
                        }
                        StatusDialog.Hide();
                        break;
                    default:
                        StatusDialog.Hide();
                        break;
        }
    }

	/// <summary>
	/// Entry point for a given page; a null page is ignored, so the default first-page request is
	/// only made through FillBandInfo.
	/// </summary>
	public void RequestBonusPicksHistory(PageData pagedata){

        if (pagedata != null){
            RequestBonusPicks(pagedata);
        }
	}

    private void RequestBonusPicks(PageData pagedata = null)
	{
        // No tournament has been chosen yet, so there is no game to ask about.
        if (mUserGameID == null){
            return;
        }
        JSONNode item = JSONNode.Parse("{}");
		// The session token is read from the "SESID" player preference.
		item.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
		item.Add ("userGameId", mUserGameID);
        // Without page data the first ten entries are requested, indexes 1 to 10; otherwise the
        // page's own range is sent, for example 11 to 20 for the second page.
        if (pagedata == null){
        item.Add ("fromIndx", "1");
        item.Add("toIndx", "10");
        } else{
        item.Add ("fromIndx", pagedata.FromIndex.ToString());
        item.Add("toIndx", pagedata.ToIndex.ToString());
        }
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);

		GarsaVik.HTTPService.HTTPRequest lRequest = new GarsaVik.HTTPService.HTTPRequest();
		lRequest.jsonData = item.ToString();
		lRequest.requestType = GarsaVik.HTTPService.HTTPRequestType.POST;
		lRequest.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.GET_BONUS_PICKS_HISTORY_V2;
		lRequest.responseCB = BonusPicksHistoryListener;
		GarsaVik.HTTPService.HTTPManager.Instance.PostRequest (lRequest, 50, true);
	}

	public void BonusPicksHistoryListener (HTTPResponse response)
	{

        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                GetBonusPicks lData = GetBonusPicks.JSONToGetBonusPicks(response.responseData);
                if (lData != null)
                {
                    FillBonusPicksHistory(lData);
                }
                else
                {
                    StatusDialog.Hide();
                }
                break;
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                   // On failure the header is reset so that it does not keep showing the previous
                   // tournament's data.
                   if (_TeamDetails != null)
                    {
                        _TeamDetails.Reset();
                    }
                if (response.alertinfo != null)
                {
                    // Unlike the tournament-list failure, no action callback is attached to this
                    // alert.
                    GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
                }
                StatusDialog.Hide();
                break;
            default:
                StatusDialog.Hide();
                break;
        }
	}

	public void FillBonusPicksHistory (GetBonusPicks data)
	{
        if (_Message != null){
        _Message.text = data.Message;
                }


        if (handler != null){
            handler.FillHeaderData(data);
        }

        if (_TeamDetails != null){
            _TeamDetails.SetAsset(this, data);
        }

        // The table is only touched when the response has page data and at least one pick; an
        // empty page leaves the table as it was.
        if (_Pagination != null && data.PageData !=null && data.PicksList !=null && data.PicksList.Count>0){

            // The first response initialises the pagination with this object; later responses only
            // update the page range.
            if (!_Pagination.IsIniated){
                _Pagination.Init(this, data.PageData);
            }
            else{
                _Pagination.UpdatePageData(data.PageData);
            }

            // Picks are stored at absolute positions starting at the page's FromIndex: a page from
            // 11 with 10 picks fills slots 11 to 20.
            int lIndex = data.PageData.FromIndex;
            foreach (PickItem pickitem in data.PicksList){
                _Pagination.SetDataAt(lIndex, -1, pickitem, lIndex);
                lIndex++;
            }
            _Pagination.SetBusy(false);
        }
        StatusDialog.Hide();
    }


    protected void FillBandInfo(SpotLightBand bandinfo) {
        if (bandinfo != null) {

            // The old row's highlight is switched off before the choice changes.
            if (mLastSelectedItem != null){
                mLastSelectedItem.GetComponent<BonusPickTournamentItem>().SetEnbled(false);
             }

            mCurChosenBand = bandinfo;


            if (_TeamLable != null && _TeamLable.GetComponent<BonusPickTournamentItem>() != null) {
                _TeamLable.GetComponent<BonusPickTournamentItem>().SetAsset(this, bandinfo);
            }

            if (_TeamDetails != null) {
                _TeamDetails.SetAsset(this, bandinfo);
            }

            // Old history rows are cleared before the new request, so rows from two tournaments
            // are never mixed.
            ClearDataOnBetHistoryTable();

            CloseDropDownMenu();
            // mUserGameID must be set before RequestBonusPicks, which returns early while it is
            // null.
            mUserGameID = bandinfo.UserGameID;
            RequestBonusPicks();


        }
    }


    /// <summary>
    /// Adds one row per tournament under the selection table. This object is passed both as target
    /// and as a data element, so rows can report clicks back through OnTeamBtnClick. The row
    /// matching the current tournament is highlighted and remembered.
    /// </summary>
    private void FillBonusTournamentList(BonusPicksTournamentList data)
    {
        // The bare prefab test uses Unity's implicit bool conversion, which is false for a null or
        // destroyed object.
        if ((data.Tournaments != null && data.Tournaments.Count > 0 ) && _TeamSelectionTable !=null && _TeamSelectPrefab){
            foreach(SpotLightBand item in data.Tournaments){
                GameObject itemUI = NGUITools.AddChild(_TeamSelectionTable.gameObject, _TeamSelectPrefab);
                itemUI.GetComponent<BonusPickTournamentItem>().SetAsset(this, item , this);

                if ( mCurChosenBand != null && mCurChosenBand.UserGameID == item.UserGameID){
                    mLastSelectedItem = itemUI;
                    itemUI.GetComponent<BonusPickTournamentItem>().SetEnbled(true);
                }
            }
		    _TeamSelectionTable.Reposition ();
        }
    }

    public void OnBackBtn() {
        Destroy(gameObject);
    }

    /// <summary>
    /// Choosing the tournament already shown only closes the drop-down, without reloading.
    /// </summary>
    public void OnTeamBtnClick(SpotLightBand data, GameObject mItem){


        if (data.UserGameID == mCurChosenBand.UserGameID){
            CloseDropDownMenu();
            return;
        }

        // FillBandInfo switches off the old highlight through mLastSelectedItem, so the field is
        // only replaced after that call.
        FillBandInfo(data);
        mLastSelectedItem = mItem;

    }


    private void CloseDropDownMenu() {
        if (_TeamDropDown != null) {
                if(_chevronTween != null){
                            _chevronTween.Play(false);
                    }
                _TeamDropDown.SetActive(false);
        }
    }

    /// <summary>
    /// Opens or closes the drop-down and turns the chevron with it; it is ignored until the
    /// tournament list has arrived.
    /// </summary>
    public void OnChevButtonClick(){
        if (BonusTournamentList == null){
            return;
        }

        if (_TeamDropDown.activeSelf) {
            if(_chevronTween != null){
                _chevronTween.Play(false);
            }
            _TeamDropDown.SetActive(false);
            return;
        }

        if (_TeamSelectionTable != null) {
            if(_chevronTween != null){
                _chevronTween.Play(true);
            }
            _TeamDropDown.SetActive(true);
            // The rows are built once, on the first opening; later openings reuse them.
            if (_TeamSelectionTable.GetChildList().Count > 0) {
            return;
        }
            FillBonusTournamentList(BonusTournamentList);
        }
    }

    /// <summary>
    /// Empties the history pagination and lays out its table again.
    /// </summary>
    public void ClearDataOnBetHistoryTable(){
        if (_Pagination != null){
            _Pagination.DeInit();
            _Pagination._Table.Reposition();
        }
    }
}
