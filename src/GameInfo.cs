/*
 * Fetches game information for a user game and opens it as a page built from a prefab under a
 * given parent. ShowGameInfo caches the parent and the prefab. When the id and both teams are
 * given, it also caches them before sending the request. GameInfoListenerV2 writes those cached
 * values over the parsed game's id and teams before filling the new page.
 */
using UnityEngine;
using GarsaVik.GameData;
using SimpleJSON;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.GamePlay;
public class GameInfo : MonoBehaviour 
{
	public GameObject mParentGO;

	public IGamePlayInfo iGamePlayInfo;

    private GameInfo instance;

    private GameObject mGameInfoPrefab;

    private PayOutInfo pyoutInfo;

    void Start()
    {}

    public void ShowGameInfo(string userGameId, GameObject parent, GameObject prefab, Team homeTeam, Team awayTeam)
    {
        // The payout info is only rebuilt when the id and both teams are present; otherwise
        // pyoutInfo keeps what an earlier call stored, or stays null.
        if (userGameId != null && homeTeam !=null && awayTeam !=null)
        {
            pyoutInfo = new PayOutInfo();
            pyoutInfo.userGameId = userGameId;
            pyoutInfo.homeTeam = homeTeam;
            pyoutInfo.awayTeam = awayTeam;
        }
            mParentGO = parent;
            mGameInfoPrefab = prefab;
            StatusDialog.Show(null, null, LabelCasing.None, LabelCasing.None);
            PlayFieldRequest lPfr = new PlayFieldRequest();
            lPfr.garsaVikToken = PlayerPrefs.GetString("SESID");
            lPfr.userGameId = userGameId;
            StatusDialog.Show(null, null, LabelCasing.None, LabelCasing.None);
            SendPlayFieldRequest.GetGameInfoV2(lPfr, GameInfoListenerV2);
    }


	private void GameInfoListenerV2 (HTTPResponse response)
	{
		switch (response.responseStatus)
		{
            case ResponseStatus.Success:
                GameObject myGameInfoPage = null;
				UserGame game = UserGame.JSONToUserGame(response.responseData);
				// No page is opened when the response cannot be parsed or no prefab was given.
				if (game!=null && mGameInfoPrefab != null)
				{
                    // The cached id and teams replace those parsed from the response.
                    if (pyoutInfo != null)
                    {
                        game.UserGameId = pyoutInfo.userGameId;
                        game.AwayTeam = pyoutInfo.awayTeam;
                        game.HomeTeam = pyoutInfo.homeTeam;
                    }
					myGameInfoPage = NGUITools.AddChild(mParentGO, mGameInfoPrefab);
					myGameInfoPage.GetComponent<AssetFilling_GameInformation>().FillData(game);
				}
                break;
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                if (response.alertinfo != null) {
                    AlertDialog.Create(response.alertinfo);
                }
                break;
            default:
                    PickitUtils.Log("failed"+ response.httpErrorText,300);
		        break;
		}
        // The status dialog is hidden after every outcome.
        StatusDialog.Hide();
	}

    /// <summary>
    /// Holds the id and teams kept between the request and its response.
    /// </summary>
    public class PayOutInfo
    {
        public string userGameId;
        public Team homeTeam;
        public Team awayTeam;
    }


}
