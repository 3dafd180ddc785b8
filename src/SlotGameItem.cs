/*
 * Lobby tile for a single slot game. SetAsset takes mixed entries and reacts to each by its type:
 * game data sets the lock state and button info, a Sprite sets the icon, and a string starts
 * mLoader. A UIButton gets OnClickGame bound to it, and featured content starts the title and
 * screenshot loaders. OnClickGame later uses the stored game to pick a scene.
 */
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using UnityEngine;
using GarsaVik;

public class SlotGameItem : AssetParser {

	#region PROPERTIES
	public UI2DSprite _LobbyIcon;

	public GameObject _Lock;

	public UILabel _UnlockLevel;

	public UIButton _Btn;

	public LazyLoader mLoader;

    public LazyLoader fTitleLazyLoader;
    public LazyLoader fScreenShotLazyLoader;
	#endregion

    #region PRIVATE VARIABLES

    CasinoSlotRequest.SlotGames mCurrGame;
	bool isLocked;

    #endregion

    #region LOADER PARSE METHODS
    public override void SetAsset<T>(T target , params object[] dataList)
    {
		// Reading dataList[1] requires at least two entries; a shorter list throws
		// IndexOutOfRangeException.
		if (dataList != null && dataList [1] != null) {
			for (int i = 0; i < dataList.Length; i++) {
			
				object instance = dataList [i];
				if (instance != null) {

                    if (instance is CasinoSlotRequest.SlotGames) {
                        mCurrGame = (instance as CasinoSlotRequest.SlotGames);
						// A snapshot of the lock flag. OnClickGame reads this copy, not the game's
						// current value.
						isLocked = mCurrGame.IsLocked;

						if(mCurrGame.IsLocked){
							if(_Lock != null){
								_Lock.SetActive(true);
							}
	
							if(_UnlockLevel != null){
								_UnlockLevel.text = "LEVEL "+mCurrGame.UnlockLevel;
							}
						}
						else if(_Lock != null){
							_Lock.SetActive(false);
						}
                        if (_Btn != null)
                        {
                            _Btn.SetButtonInfo("THEME NAME", mCurrGame.GameName);
                        }
                    }

					if(instance is Sprite){
						_LobbyIcon.sprite2D = (instance as Sprite);
					}

					// A string entry is passed to mLoader with this tile as its target.
					if(instance is string && mLoader != null){
						mLoader.SetAsset<SlotGameItem>(this ,instance);
					}

                    if (instance is UIButton) {
						UIButton button = (instance as UIButton);
						// The handler is resolved by method name, so renaming OnClickGame silently
						// breaks this binding.
						EventDelegate lobbytMulti = new EventDelegate(this, "OnClickGame");
						EventDelegate.Add(button.onClick, lobbytMulti);
					}
                    if (instance is CasinoSlotRequest.FeaturedGameContent)
                    {
                        CasinoSlotRequest.FeaturedGameContent content = instance as CasinoSlotRequest.FeaturedGameContent;
                        if (content != null)
                        {
                            // Each URL goes only to its own loader, and only when that loader is
                            // set and the URL is non-empty.
                            if(fTitleLazyLoader != null && !string.IsNullOrEmpty(content.TitleUrl)){
                                fTitleLazyLoader.SetAsset<SlotGameItem>(this, content.TitleUrl as string);
                            }
                            if(fScreenShotLazyLoader != null && !string.IsNullOrEmpty(content.ScreenShotUrl)){
                                fScreenShotLazyLoader.SetAsset<SlotGameItem>(this, content.ScreenShotUrl as string);
                            }
                        }
                    }
				}

			}
		}
    }

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
    }

    public override void Reset()
    {
    }

    public override void DeInit()
    {
    }
    #endregion

    #region BUTTON EVENT HANDLERS
    public void OnClickGame()
	{
		if (isLocked == true) {
            return;
		}

		// Stand-alone games map by ID: "1", "3" and "4" each open their own slot scene, and any
		// other ID does nothing. If no SlotGames entry was ever passed, mCurrGame is null here and
		// this line throws.
		if (mCurrGame.SlotGameType == CasinoSlotRequest.SlotGameType.StandAlone)
        {
            if (mCurrGame.GameId == "1")
            {
                ViewController.pInstance.LoadView(SylaTixtate.SlotMachine.SlotScene, 
                                ViewLoadProperty.ViewRequestData(mCurrGame.GameId, mCurrGame.Provider));
            }
            if(mCurrGame.GameId == "3")
            {
                ViewController.pInstance.LoadView(SylaTixtate.SlotMachine3x1.SlotScene3x1, 
                                ViewLoadProperty.ViewRequestData(mCurrGame.GameId, mCurrGame.Provider));
            }
            if(mCurrGame.GameId == "4")
            {
                ViewController.pInstance.LoadView(SylaTixtate.SlotMachine3x3.SlotScene3x3, 
                                ViewLoadProperty.ViewRequestData(mCurrGame.GameId, mCurrGame.Provider));
            }
            
        }
        else
        {
            // The web casino view is given the game ID and provider before the view loads.
            SylaTixtate.WebCasino.SetViewData(mCurrGame.GameId, mCurrGame.Provider);
            ViewController.pInstance.LoadView(SylaTixtate.WebCasino.WebCasino, 
                                ViewLoadProperty.ViewRequestData(mCurrGame.GameId, mCurrGame.Provider));
        }
    }

    #endregion
}
