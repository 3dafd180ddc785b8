/*
 * Loads and displays a leaderboard. Start requests the default board, hooks a scroll sound and
 * sets the back action to return to the lobby. GetLeaders maps the tapped toggle's tag to a board
 * type code and posts the request through SendLeaderBoardRequest. GetLeadersResponse parses the
 * reply and replaces the grid's rows with one list item per positively ranked player. When the
 * reply holds no ranks, the stored toggle is switched back on and the old rows stay.
 */
using UnityEngine;
using GarsaVik.GamePlay;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
public class Leaders : MonoBehaviour {
    public UIGrid rankListGridGO;
    public UIToggle previousToggle;
    public UIScrollView scrollviewSelect;
    public AudioClip scrolSound;
    #region MonoMethods
    void Start() {
		// Passing null sends no toggle, so the first load uses the default board type "f".
		GetLeaders(null);
		if(scrollviewSelect != null)
			scrollviewSelect.onDragStarted = OnScrollStart;
		// The scene manager's back action is pointed at OnClickBackListener, which loads the lobby
		// view.
		ViewController.pInstance.GarsaVikSceneManager.BackActionReciverCB = OnClickBackListener;
    }
    #endregion
	void OnScrollStart(){
		NGUITools.PlaySound(scrolSound);
	}
	
	public void OnClickBackListener(GameObject g){
		ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
	}
	
	public void GetLeaders(UIToggle tgl) {
		StatusDialog.Show();
        // "f" covers both a null toggle and a toggle whose tag matches none of the three checked
        // below.
        string leaderBoardType = "f";
        if (tgl != null) {
            if (tgl.CompareTag("Item0")){
                leaderBoardType = "f";
            }
            else if (tgl.CompareTag("Item1")) {
                leaderBoardType = "g";
            }
            else if (tgl.CompareTag("Item2")) {
                leaderBoardType = "r";
            }
			
			
            // Stored before the reply arrives, so the empty-result and default branches set this
            // same toggle's value back to true.
            previousToggle = tgl;
        }
        LeaderBoardRequest leaderBoardRequest = new LeaderBoardRequest();
        leaderBoardRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
        leaderBoardRequest.ct = leaderBoardType;
        SendLeaderBoardRequest.GetLeaders(leaderBoardRequest,GetLeadersResponse);
    }
    void GetLeadersResponse(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                PlayFieldResponse playFieldResponse = PlayFieldResponse.JSONToPlayField(response.responseData);
                // Old rows are removed only when the new reply has ranks, so an empty or
                // unparsable reply leaves the current list on screen.
                if (playFieldResponse != null && playFieldResponse.Ranks != null && playFieldResponse.Ranks.Count > 0)
                {
                    RemoveAllPlayerList();
                    AddPlayerList(playFieldResponse.Ranks);
                }
				else
				{
                    if (previousToggle != null)
                        previousToggle.value = true;
                }
                break;
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            // Any status other than success, failure or server error also re-selects the stored
            // toggle.
            default:
                {
                    if (previousToggle != null)
                        previousToggle.value = true;
                }
                break;
        }
        // Reached after every status, so the dialog shown in GetLeaders is always hidden.
        StatusDialog.Hide();
    }
    public void AddPlayerList(System.Collections.Generic.List<PlayerRank> rankList)
    {
        if (rankListGridGO != null && rankList != null && rankList.Count > 0)
        {
            // A null localization result becomes empty, so a level label then shows only the level
            // value.
            string rankLabel = Localization.Get("COMMON_LABEL_LEVEL");
            if (rankLabel == null)
                rankLabel = string.Empty;
            foreach (PlayerRank rank in rankList) {
                // Ranks of zero or below get no row at all.
                if (rank.Rank <= 0)
                    continue;
                // The prefab is loaded here and AddChild makes the single copy under the
                // grid.
                GameObject obj = (GameObject)Resources.Load("FriendsListItem");
                
                if (obj != null)
                {
                    obj = NGUITools.AddChild(rankListGridGO.gameObject, obj);                
                    if (obj != null)
                    {
                        // Labels and loaders are found by tag, including inactive children, so the
                        // prefab's layout decides which fields get filled.
                        UILabel[] listOfLabel = obj.GetComponentsInChildren<UILabel>(true);
                        LazyLoader[] listOfImage = obj.GetComponentsInChildren<LazyLoader>(true);
                        foreach (UILabel label in listOfLabel)
                        {
                            if (label.CompareTag("PlyrRank"))
                                label.text = rank.Rank <= 0 ? string.Empty : rank.Rank.ToString();
                            else if (label.CompareTag("PlyrName"))
                                label.text = rank.DispName.WrapText(0);
                            else if (label.CompareTag("PlyrLevel"))
                                label.text = (rank.UserLevel == null || rank.UserLevel.Length <= 0) ? string.Empty : (rankLabel + rank.UserLevel);
                            else if (label.CompareTag("PlyrScore")){
								string currencySymbol = (rank.CurrencySymbol == null || rank.CurrencySymbol.Length <= 0) ? string.Empty : rank.CurrencySymbol;
								// The score is formatted by ConvertWesternFormat and prefixed with
								// the currency symbol, or with nothing when the symbol is null or
								// empty.
								string prizePointStr = PickitUtils.ConvertWesternFormat(rank.Score);
								
	                            label.text = currencySymbol + prizePointStr;
							}
                            else if (label.CompareTag("PlyrAccuracy"))
                                label.text = rank.PricePercentage == null || rank.PricePercentage.Length <= 0 ? string.Empty : rank.PricePercentage;
                            else if (label.CompareTag("PlyrRecord"))
                                label.text = rank.Record == null || rank.Record.Length <= 0 ? string.Empty : rank.Record;
							
							
                        }
                        foreach (LazyLoader image in listOfImage)
                        {
                            // Only loaders tagged PlyrAvatar get the image URL; a rank without
                            // ImgUrl leaves its avatar loader unset.
                            if (image.CompareTag("PlyrAvatar") && rank.ImgUrl != null && image != null)
							{
								image.SetData(this, rank.ImgUrl);
							}
                        }
                    }
                }
            }
            // Flags the grid to lay out the newly added children.
            rankListGridGO.repositionNow = true;
        }

    }
    /*
     * Remove all Leader Board Objects
     */
    public void RemoveAllPlayerList() {
	
        if (rankListGridGO != null)
        {
            System.Collections.Generic.List<Transform> arr = rankListGridGO.GetChildList();
            foreach (Transform trans in arr) {
                // Immediate destruction removes the old rows before AddPlayerList adds new ones in
                // the same response handler.
                NGUITools.DestroyImmediate(trans.gameObject);
            }	
		
        }
    }
}
