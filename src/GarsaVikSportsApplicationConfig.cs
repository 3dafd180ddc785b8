/*
 * Maps the sports app's named views to view IDs: the game lobby when a session is active, the
 * sign-in screen otherwise. It supplies a loader only for the user profile view.
 */
using UnityEngine;

[System.Serializable]
public class GarsaVikSportsApplicationConfig : ApplicationConfig
{
    public const string AssetName = "GarsaVikCasinoApplicationConfig";

    public override ViewID DEFAULT_VIEW
    {
        get
        {
            if (GarsaVik.NetworkServices.HTTPService.Auth.AuthService.IsSessionActive)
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
            return SylaTixtate.Login.SignIn;
        }
    }

    public override ViewID LobbyScreen
    {
        get
        {
            return SylaTixtate.GameLobby.Lobby;
        }
    }

    /// <summary>
    /// Every view other than the user profile, including null, gets null, meaning no loader.
    /// </summary>
    public override AbstractLoadView GetLoader(ViewID view)
    {
        if (view != null)
        {
            if (view == SylaTixtate.UserProfile.UserProfile)
            {
                return ScriptableObject.CreateInstance<UserProfileLoader>();
            }
        }

        return null;
    }
}
