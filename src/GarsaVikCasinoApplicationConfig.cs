/*
 * Maps the casino app's named views to concrete view IDs and picks the loader that prepares a view
 * before it is shown. The default view depends on the login state: an active session goes to the
 * slot lobby, otherwise to the welcome screen. GetLoader creates a fresh loader instance on every
 * call.
 */
using GarsaVik.NetworkServices.HTTPService.Auth;
using UnityEngine;

[System.Serializable]
public class GarsaVikCasinoApplicationConfig : ApplicationConfig
{
    public const string AssetName = "GarsaVikCasinoApplicationConfig";

    public override ViewID DEFAULT_VIEW
    {
        get
        {
            // Checked on every read, so the result follows logins and logouts without rebuilding
            // the config.
            if (AuthService.IsSessionActive)
            {
                return LobbyScreen;
            }
            else
            {
                return LoginScreen;
            }
        }
    }

    public override ViewID SplashScreen
    {
        get
        {
            return SylaTixtate.SplashScreen.SplashScreen;
        }
    }

    public override ViewID LoginScreen
    {
        get
        {
            return SylaTixtate.Login.WelcomScreen;
        }
    }

    public override ViewID LobbyScreen
    {
        get
        {
            return SylaTixtate.SlotLobby.SlotLobbyView;
        }
    }

    /// <summary>
    /// Returns a UserProfileLoader for the user profile view and a SlotGameLoader for any view
    /// whose scene is one of the four slot-game scenes. It returns null for a null view or any
    /// other view, meaning no loader.
    /// </summary>
    public override AbstractLoadView GetLoader(ViewID view)
    {
        if (view != null)
        {
            if (view == SylaTixtate.UserProfile.UserProfile)
            {
                return ScriptableObject.CreateInstance<UserProfileLoader>();
            }
            else if (view.Scene == SylaTixtate.SlotMachine as SceneID)
            {
                // The scene's ViewData is passed to the loader only when it is set; otherwise the
                // loader gets no arguments.
                AbstractLoadView _loader = ScriptableObject.CreateInstance<SlotGameLoader>();
                if (SylaTixtate.SlotMachine.ViewData != null)
                {
                    _loader.SetArgs(SylaTixtate.SlotMachine.ViewData);
                }
                return _loader;
            }
            else if (view.Scene == SylaTixtate.SlotMachine3x1 as SceneID)
            {
                AbstractLoadView _loader = ScriptableObject.CreateInstance<SlotGameLoader>();
                if (SylaTixtate.SlotMachine3x1.ViewData != null)
                {
                    _loader.SetArgs(SylaTixtate.SlotMachine3x1.ViewData);
                }
                return _loader;
            }
            else if (view.Scene == SylaTixtate.SlotMachine3x3 as SceneID)
            {
                AbstractLoadView _loader = ScriptableObject.CreateInstance<SlotGameLoader>();
                if (SylaTixtate.SlotMachine3x3.ViewData != null)
                {
                    _loader.SetArgs(SylaTixtate.SlotMachine3x3.ViewData);
                }
                return _loader;
            }
            else if (view.Scene == SylaTixtate.WebCasino as SceneID)
            {
                AbstractLoadView _loader = ScriptableObject.CreateInstance<SlotGameLoader>();
                if (SylaTixtate.WebCasino.ViewData != null)
                {
                    _loader.SetArgs(SylaTixtate.WebCasino.ViewData);
                }
                return _loader;
            }
        }

        return null;
    }
}
