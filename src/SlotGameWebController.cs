/*
 * Fills the game header for a slot game that runs outside the Unity scene, where this controller
 * has no spin controls. LoadGame sets the chips balance from the load response and the user's
 * level, progress, name, loyalty tier and VIP image from UserProperty.UserLevel. It then asks the
 * leaderboard, when one is assigned, for tournament details.
 */
using GarsaVik.Asset;
using GarsaVik.Casino.Header;
using GarsaVik.Casino.Slot;
using GarsaVik.Notifications;
using UnityEngine;

public class SlotGameWebController : AbstractGameController{
	public AbstractGameHeaderHandler _GameHeaderHandler;
	
	public SlotLeaderBoard mSlotLeaderBoard;

	/// <summary>
	/// The level, name, loyalty and VIP fields are set only when UserProperty.UserLevel exists, and
	/// each header part also has its own null or empty check.
	/// </summary>
	public override void LoadGame(object sceneData){
		SlotGameResponse sgRes = SlotGameResponse.Parse(sceneData as string);
		if (_GameHeaderHandler != null){
			_GameHeaderHandler.ChipsBalance = sgRes.ChiBalance;
			
			if (UserProperty.UserLevel != null){
				if (!string.IsNullOrEmpty(UserProperty.UserLevel.Level)){
					_GameHeaderHandler._HeaderComponents._LevelSlider._level.text = "LEVEL " + UserProperty.UserLevel.Level;
				}

				if (UserProperty.UserLevel.LevelPercent != null){
					_GameHeaderHandler.LevelPercent = UserProperty.UserLevel.LevelPercent;
				}

				_GameHeaderHandler.UserName = PickitUtils.WrapText(UserProperty.UserDisplayName, 12);

				if (!string.IsNullOrEmpty(UserProperty.UserLevel.LoyaltyTier) && _GameHeaderHandler._HeaderComponents._LoyaltyTier != null){
					_GameHeaderHandler._HeaderComponents._LoyaltyTier.text = UserProperty.UserLevel.LoyaltyTier.ToUpper();
				}

				if (_GameHeaderHandler._HeaderComponents._LevelSlider._VipImg != null && UserProperty.UserLevel.LoyaltyImg != null){
					_GameHeaderHandler._HeaderComponents._LevelSlider._VipImg.SetAsset(this, UserProperty.UserLevel.LoyaltyImg);
				}
			}
		}
		
		if(mSlotLeaderBoard!=null){
			mSlotLeaderBoard.GetTournamentStartDetails(sgRes.GameId,sgRes.Provider);
		}
	}

	// As in SlotGameUnityController, the web game needs nothing done on these calls.
	public override void PauseGame(){ }

	public override void ResumeGame(){ }

	public override void GameEvents(object gameEvents){ }

	public override void DeInit(){ }
}
