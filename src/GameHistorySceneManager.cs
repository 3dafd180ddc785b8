using GarsaVik.GameDataFM;
using GarsaVik.HTTPService;
using UnityEngine;

/// <summary>
/// Scene manager of the game history scene: lists the player's past social games with the same
/// rows as the active games screen (on this scene their join button reads "view").
/// </summary>
public class GameHistorySceneManager : ActiveGames
{
	public override UpdateViewStatus UpdateView(ViewID view, object data)
	{
		if (view == SylaTixtate.GameHistory.SocialUserGame)
		{
			StatusDialog.Show();
			GameSelectSearchRequest gameSelectSearchRequest = new GameSelectSearchRequest();
			gameSelectSearchRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
			gameSelectSearchRequest.fromIndex = 0;
			gameSelectSearchRequest.toIndex = 10;
			gameSelectSearchRequest.gpt = Constants.GameModeType;
			HTTPRequest httpRequest = new HTTPRequest();
			httpRequest.jsonData = gameSelectSearchRequest.ToJSON;
			httpRequest.requestMethod = HTTPRequestMethod.GAME_HISTORY_USER_GAMES_SOCIAL_V2;
			httpRequest.requestType = HTTPRequestType.POST;
			httpRequest.responseCB = ActiveGamesListener;
			HTTPManager.Instance.PostRequest(httpRequest, 50, true);
			return UpdateViewStatus.Complete;
		}
		return UpdateViewStatus.Failed;
	}
}
