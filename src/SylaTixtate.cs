using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// GARSAVIK game state that contains all the different scenes in the application.
/// </summary>
[ExecuteInEditMode()]
public class SylaTixtate
{
    /// <summary>
    /// These strings are passed as the scene names and end up as values in SceneNameCollection.
    /// </summary>
    public const string SCENE_SPLASH = "Common_SplashScreen";
    public const string SCENE_LOGIN_LANDING_SCREEN = "Common_Login";

    public const string SCENE_GAME_LOBBY = "Common_GameLobby";
    public const string SCENE_BUY_CHIPS = "Common_BuyChips";
    public const string SCENE_ACCOUNT_FUNDS = "Common_AccountFunds";
    public const string SCENE_WITHDRAW_FUNDS = "Common_WithdrawFunds";
    public const string SCENE_TRANSACTION_HISTORY = "Common_TransactionHistory";
    public const string SCENE_LAUNCHER = "Launcher";

    public const string SCENE_USER_PROFILE = "Common_UserProfile";
    public const string SCENE_SETTINGS = "Common_Settings";
    public const string SCENE_ACTIVE_PICKS = "Pickit_ActivePicks";
    public const string SCENE_ADD_FUNDS = "Common_AddFunds";


    public const string SCENE_COMMON_EDITOR_TESTSIMULATOR = "Editor_TestSimulator";

    /// <summary>
    /// This constant's name and its string value describe different grid sizes. Go by the string
    /// wherever it is used as a scene name.
    /// </summary>
    public const string SCENE_SLOT_MACHINE_3X5 = "SlotMachine_5x4";
    public const string SCENE_SLOT_MACHINE_3X1 = "SlotMachine_3x1";
    public const string SCENE_SLOT_MACHINE_3X3 = "SlotMachine_3x3";

    public const string SCEME_SLOT_LOBBY = "EVS_Lobby";
    public const string SCENE_WEB_CASINO = "EVS_Game";

    public const string SCENE_GAME_SELECT = "Common_GameSelect";
    public const string SCENE_ACTIVE_GAMES  = "Common_ActiveGames";
    public const string SCENE_COMMON_SPORTS_LOBBY  = "Common_SportsLobby";
    public const string SCENE_COMMON_LEAGUE_SELECT  = "Common_LeagueSelection";
    public const string SCENE_FOOTBALL_GAMEPLAY = "Football_Game";
    public const string SCENE_SOCCER_GAMEPLAY = "Soccer_Game";
    public const string SCENE_COMMON_PAST_TOURNAMENTS  = "Common_PastTournament";
    public const string SCENE_GAME_HISTORY  = "Common_GameHistory";
    

    /// <summary>
    /// Each of these static fields is assigned exactly once, in the static constructor below. They
    /// are readonly, so they cannot be reassigned elsewhere.
    /// </summary>
    public static readonly SylaTixtate.Dependencies Dependency;
    public static readonly SylaTixtate.SplashScreenScene SplashScreen;
    public static readonly SylaTixtate.LoginScene Login;
    public static readonly SylaTixtate.UserProfileScene UserProfile;
    public static readonly SylaTixtate.TransactionHistoryScene TransactionHistory;
    public static readonly SylaTixtate.SettingsScene Settings;
    public static readonly SylaTixtate.BuyChipsScene BuyChips;
    public static readonly SylaTixtate.AddFundsScene AddFunds;
    public static readonly SylaTixtate.WithdrawFundsScene WithDrawFunds;
    public static readonly SylaTixtate.AccountFundsScene AccountFunds;
    public static readonly SylaTixtate.ApplicationLauncherScene ApplicationLauncher;

    public static readonly SylaTixtate.SlotMachineScene SlotMachine;
    public static readonly SylaTixtate.SlotMAchineScene3x1 SlotMachine3x1;
    public static readonly SylaTixtate.SlotMAchineScene3x3 SlotMachine3x3;
    public static readonly SylaTixtate.SlotLobbyScene SlotLobby;
    public static readonly SylaTixtate.WebCasinoScene WebCasino;

    public static readonly SylaTixtate.SportsLobbyScene SportsLobby;
    public static readonly SylaTixtate.LeagueSelectScene LeagueSelection;
    public static readonly SylaTixtate.LobbyScene GameLobby;
    public static readonly SylaTixtate.FootBallGameScene FootBallGame;
    public static readonly SylaTixtate.SoccerGameScene SoccerGame;
    public static readonly SylaTixtate.GameSelectScene Gameselect;
    public static readonly SylaTixtate.ActiveGameScene ActiveGames;
    public static readonly SylaTixtate.PastTournamentScene PastTournaments;
    public static readonly SylaTixtate.GameHistoryScene GameHistory;
    
    
    
    // Member variables
    private static Dictionary<int, ViewID> mStateCollection;

    private static Dictionary<int, SceneID> mSceneIdCollection;

    private static Dictionary<int, string> mSceneNameCollection;

    /// <summary>
    /// Key value pair of the scene ID and scene name
    /// </summary>
    public static Dictionary<int, string> SceneNameCollection
    {
        get
        {
            // The table is created on first access, so callers never see null. It stays empty
            // until AddView runs.
            if (mSceneNameCollection == null)
            {
                mSceneNameCollection = new Dictionary<int, string>();
            }

            return mSceneNameCollection;
        }
    }

    /// <summary>
    /// Key value pair for scene id and the scene info.
    /// </summary>
    public static Dictionary<int, SceneID> SceneCollection
    {
        get
        {
            // The table is created on first access, so callers never see null. Entries appear only
            // through AddView.
            if (mSceneIdCollection == null)
            {
                mSceneIdCollection = new Dictionary<int, SceneID>();
            }

            return mSceneIdCollection;
        }
    }



    /// <summary>
    /// Key value pair of the view id and the view info.
    /// </summary>
    public static Dictionary<int, ViewID> StateCollection
    {
        get
        {
            // The table is created on first access, so callers never see null. It is keyed by
            // ViewId across all scenes.
            if (mStateCollection == null)
            {
                mStateCollection = new Dictionary<int, ViewID>();
            }

            return mStateCollection;
        }
    }

    // Constructors
    static SylaTixtate()
    {
        // The first argument is the scene id used as the key in SceneCollection and
        // SceneNameCollection. Each scene here gets its own value, and a new scene needs one not
        // already used by another scene, or AddView keeps only the first one.
        SlotMachine = new SlotMachineScene(25, SCENE_SLOT_MACHINE_3X5);
        SlotMachine3x1 = new SlotMAchineScene3x1(26, SCENE_SLOT_MACHINE_3X1);
        SlotMachine3x3 = new SlotMAchineScene3x3(27, SCENE_SLOT_MACHINE_3X3);
        SlotLobby = new SlotLobbyScene(29, SCEME_SLOT_LOBBY);
        WebCasino = new WebCasinoScene(30, SCENE_WEB_CASINO);

        // Scene ids do not follow declaration order, and some numbers are unused (2, 4, 13, 22,
        // 23, 28). Ids are assigned by hand, not counted.
        SportsLobby = new SportsLobbyScene(18,SCENE_COMMON_SPORTS_LOBBY);
        LeagueSelection = new LeagueSelectScene(19,SCENE_COMMON_LEAGUE_SELECT);
        GameLobby = new LobbyScene(5,SCENE_GAME_LOBBY);
        FootBallGame = new FootBallGameScene(6,SCENE_FOOTBALL_GAMEPLAY);
        SoccerGame = new SoccerGameScene(7,SCENE_SOCCER_GAMEPLAY);
        Gameselect = new GameSelectScene(8,SCENE_GAME_SELECT);
        ActiveGames = new ActiveGameScene(9,SCENE_ACTIVE_GAMES);
        PastTournaments = new PastTournamentScene(20, SCENE_COMMON_PAST_TOURNAMENTS);
        GameHistory = new GameHistoryScene(14,SCENE_GAME_HISTORY);
        
        // Scene 0 holds a single view, also with id 0.
        Dependency = new Dependencies(0, "dependency");

        SplashScreen = new SplashScreenScene(1, SCENE_SPLASH);

        Login = new LoginScene(3, SCENE_LOGIN_LANDING_SCREEN);
        UserProfile = new UserProfileScene(10, SCENE_USER_PROFILE);
        TransactionHistory = new TransactionHistoryScene(11, SCENE_TRANSACTION_HISTORY);
        Settings = new SettingsScene(12, SCENE_SETTINGS);
        BuyChips = new BuyChipsScene(15, SCENE_BUY_CHIPS);
        AddFunds = new AddFundsScene(21, SCENE_ADD_FUNDS);
        WithDrawFunds = new WithdrawFundsScene(16, SCENE_WITHDRAW_FUNDS);
        AccountFunds = new AccountFundsScene(17, SCENE_ACCOUNT_FUNDS);
        ApplicationLauncher = new ApplicationLauncherScene(24, SCENE_LAUNCHER);
    }

    // Static Methods
    /// <summary>
    /// Initializes the default resources.
    /// </summary>
    public static void Init()
    {
        // Reading any static member forces the static constructor to run, so this line makes every
        // scene object exist before the first screen switch. The local value itself is not used.
        string id = SplashScreen.SplashScreen.ViewName;
    }

    /// <summary>
    /// Adds the view to the state collection.
    /// </summary>
    /// <param name="view"></param>
    public static void AddView(ViewID view)
    {
        // Views share one id space across all scenes, because the table is keyed by ViewId alone.
        // If a second view arrives with an id that is already present, the whole call does
        // nothing, and its scene is not registered either.
        if (!StateCollection.ContainsKey(view.ViewId))
        {
            // The first view registered under an id wins. A different view constructed later with
            // the same id is never reachable through GetViewFromId.
            StateCollection.Add(view.ViewId, view);

            // A scene is registered the first time any of its views is added. Later views with the
            // same SceneId keep the first scene object and do not replace it.
            if (!SceneCollection.ContainsKey(view.Scene.SceneId))
            {
                SceneCollection.Add(view.Scene.SceneId, view.Scene);
            }

            // The name table is filled in step with the scene table, so the two always hold the
            // same set of scene ids once views come through here.
            if (!SceneNameCollection.ContainsKey(view.Scene.SceneId))
            {
                SceneNameCollection.Add(view.Scene.SceneId, view.Scene.SceneName);
            }
        }
    }

    /// <summary>
    /// Get the collection of views in the specified scene.
    /// </summary>
    /// <param name="sceneID"></param>
    /// <returns></returns>
    public static Dictionary<int, string> GetViewsInScene(int sceneID)
    {
        // A new dictionary is built on every call, so callers may change it freely. The result is
        // empty when no registered view belongs to the scene id, or when nothing has been added
        // yet.
        Dictionary<int, string> result = new Dictionary<int, string>();
        // This is a linear scan over every registered view, not a lookup by scene.
        foreach (KeyValuePair<int, ViewID> pair in StateCollection)
        {
            // Views are matched by scene id, not by scene object. A view from any scene instance
            // carrying that id is included.
            if (pair.Value.Scene.SceneId == sceneID)
            {
                // Keys cannot clash here, because they come from the ViewId keys of
                // StateCollection, which are already unique.
                result.Add(pair.Value.ViewId, pair.Value.ViewName);
            }
        }

        return result;
    }

    public static ViewID GetViewFromId(int id)
    {
        // Returns null when the id was never passed to AddView, even if a ViewID with that id was
        // constructed.
        ViewID view = null;
        StateCollection.TryGetValue(id, out view);

        return view;
    }

    public static SceneID GetSceneFromId(int id)
    {
        // Returns null for a scene whose views have not been added through AddView. Constructing
        // the scene in the static constructor alone does not register it here.
        SceneID scene = null;
        SceneCollection.TryGetValue(id, out scene);

        return scene;
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class Dependencies : SceneID
    {
        // Member variables
        public readonly ViewID dependency;
        
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public Dependencies(int id, string name) : base(id, name)
        {

            // View id 0 belongs to the StateCollection id space shared by all scenes, like every
            // other view id.
            this.dependency = new ViewID(0, "dependency", this);

            // DefaultView is assigned after the view is constructed, so it points at a fully built
            // view.
            this.DefaultView = this.dependency;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class SplashScreenScene : SceneID
    {
        // Member variables
        public readonly ViewID SplashScreen;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SplashScreenScene(int id, string name) : base(id, name)
        {
            this.SplashScreen = new ViewID(1, "SplashScreen", this);

            this.DefaultView = this.SplashScreen;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class LoginScene : SceneID
    {

        // Member variables
        public readonly ViewID WelcomScreen;
        public readonly ViewID SignIn;
        public readonly ViewID GARSAVIKSignup;
        public readonly ViewID GarsavikForgotPassword;
        public readonly ViewID SocialTOS;
        public readonly ViewID AgeVerificationForm;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public LoginScene(int id, string name) : base(id, name)
        {
            // All the online login and signup scenarios
            this.SignIn = new ViewID(3, "SocialGarsavikSignIn", this);
            this.GARSAVIKSignup = new ViewID(4, "GARSAVIKSignup", this);
            this.GarsavikForgotPassword = new ViewID(5, "GarsavikForgotPassword", this);
            this.SocialTOS = new ViewID(6,"SocialTOS", this);
            this.AgeVerificationForm = new ViewID(7, "AgeVerificationForm", this);
            
            // This view is created last but chosen as the default below, so creation order does
            // not decide the default.
            this.WelcomScreen = new ViewID(2, "EVS_Welcome", this);

            this.DefaultView = this.WelcomScreen;

        }
    }

    

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class UserProfileScene : SceneID
    {
        // Member variables

        public readonly ViewID UserProfile;
        public readonly ViewID SetProfilePic;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public UserProfileScene(int id, string name) : base(id, name)
        {
            // The profile views take ids 91 and 92. Because view ids are global, any new view id
            // must avoid these.
            this.UserProfile = new ViewID(91, "UserProfile", this);
            this.SetProfilePic = new ViewID(92, "SetProfilePic", this);
            
           

            this.DefaultView = this.UserProfile;
        }
    }
    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class TransactionHistoryScene : SceneID 
    {
        // Member variables

        public readonly ViewID TransactionHistory;
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public TransactionHistoryScene(int id, string name) : base(id, name)
        {
            // This view uses id 93, while AccountFundsScene has its own TransactionHistory view
            // with id 120. The two are separate entries in StateCollection.
            this.TransactionHistory = new ViewID(93, "TransactionHistory", this);
            
            this.DefaultView = this.TransactionHistory;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class SettingsScene : SceneID
    {
        // Memebr variables

        public readonly ViewID Settings;
        public readonly ViewID Language;
        public readonly ViewID PlayMode;
        public readonly ViewID PasswordManagement;
        public readonly ViewID HowToPlay; 
        public readonly ViewID About;
        public readonly ViewID HelpAndSupport;
        public readonly ViewID Feedback;
        public readonly ViewID Logout;
        public readonly ViewID PrivacyPolicy;
        public readonly ViewID TermsOfService;
		public readonly ViewID SelfExclusionPage;
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SettingsScene(int id, string name) : base(id, name)
        {
            // This scene's view ids run 94 to 104, plus 136 for the self-exclusion page, which was
            // numbered outside that block.
            this.Settings = new ViewID(94, "Settings", this);
            this.Language = new ViewID(95, "Language", this);
            this.PlayMode = new ViewID(96, "Playmode", this);
            this.PasswordManagement = new ViewID(97, "PasswordManagement", this);
            this.HowToPlay = new ViewID(98, "HowToPlay", this);
            this.About = new ViewID(99, "About", this);
            this.HelpAndSupport = new ViewID(100, "HelpAndSupport", this);
            this.Feedback = new ViewID(101, "Feedback", this);
            this.Logout = new ViewID(102, "Logout", this);
            this.PrivacyPolicy = new ViewID(103, "PrivacyPolicy", this);
            this.TermsOfService = new ViewID(104, "TermsOfService", this);
            // Id 136 sits apart from this scene's 94 to 104 block, so ranges cannot be used to
            // tell which scene a view belongs to. Use view.Scene.
            this.SelfExclusionPage = new ViewID(136, "SelfExclusionPage", this);
           

            this.DefaultView = this.Settings;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class BuyChipsScene : SceneID
    {
        // Memebr variables
        public readonly ViewID BuyChips;
      
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public BuyChipsScene(int id, string name) : base(id, name)
        {
            // Id 131 is distinct from the BuyChips view inside AccountFundsScene, which uses 123.
            this.BuyChips = new ViewID(131, "BuyChips", this);
         
            this.DefaultView = this.BuyChips;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class AddFundsScene : SceneID
    {
        // Memebr variables
        public readonly ViewID AddFunds;
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public AddFundsScene(int id, string name) : base(id, name)
        {
            // Id 137 is distinct from the AddFunds view inside AccountFundsScene, which uses 121.
            this.AddFunds = new ViewID(137, "AddFunds", this);
        
            this.DefaultView = this.AddFunds;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class WithdrawFundsScene : SceneID
    {
        // Member variables
        public readonly ViewID WithdrawFunds;
        public readonly ViewID WithdrawPolicy;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public WithdrawFundsScene(int id, string name) : base(id, name)
        {
            // The withdraw views use ids 117 and 118.
            this.WithdrawFunds = new ViewID(117, "WithdrawFunds", this);
            this.WithdrawPolicy = new ViewID(118, "WithdrawPolicy", this);
     
            this.DefaultView = this.WithdrawFunds;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class AccountFundsScene : SceneID
    {
        // Memebr variables
        public readonly ViewID AccountFunds;
        public readonly ViewID TransactionHistory;
        public readonly ViewID AddFunds;
        public readonly ViewID BuyChips;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public AccountFundsScene(int id, string name) : base(id, name)
        {
            // This scene reuses view names that also exist in other scenes, but with its own ids
            // (119 to 123, skipping 122). Names alone do not identify a view; ids do.
            this.AccountFunds = new ViewID(119, "AccountFunds", this);
            this.TransactionHistory = new ViewID(120, "TransactionHistory", this);
            this.AddFunds = new ViewID(121, "AddFunds", this);
            this.BuyChips = new ViewID(123, "BuyChips", this);
      
            this.DefaultView = this.AccountFunds;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class ApplicationLauncherScene : SceneID
    {
        // Memebr variables
        public readonly ViewID Launcher;
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public ApplicationLauncherScene(int id, string name) : base(id, name)
        {
            // The launcher view uses id 132.
            this.Launcher = new ViewID(132, "ApplicationLauncher", this);
         
            this.DefaultView = this.Launcher;
        }
    }

    // Slot Machine scene
    public class SlotMachineScene : SceneID
    {
        public readonly ViewID SlotScene;
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SlotMachineScene(int id, string name) : base(id, name)
        {
            // The slot and casino views occupy 200 to 204, a block above all other view ids shown.
            this.SlotScene = new ViewID(204, "SlotMachine", this);

            this.DefaultView = this.SlotScene;
        }
    }

    /// <summary>
    /// Slot machine 3x1 scene reference 
    /// </summary>
    public class SlotMAchineScene3x1 : SceneID
    {
        public readonly ViewID SlotScene3x1;
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SlotMAchineScene3x1(int id, string name)
            : base(id, name)
        {
            this.SlotScene3x1 = new ViewID(203, "SlotMachine3X1", this);

            this.DefaultView = this.SlotScene3x1;
        }
    }

    public class SlotMAchineScene3x3 : SceneID
    {
        public readonly ViewID SlotScene3x3;
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SlotMAchineScene3x3(int id, string name)
            : base(id, name)
        {
            // Unlike its neighbors, this view takes its name from the scene-name constant, so
            // renaming that constant also renames the view.
            this.SlotScene3x3 = new ViewID(202, SCENE_SLOT_MACHINE_3X3, this);

            this.DefaultView = this.SlotScene3x3;
        }
    }

    public class SlotLobbyScene : SceneID
    {
        public readonly ViewID SlotLobbyView;
        public SlotLobbyScene(int id, string name) : base(id, name)
        {
            // This view uses id 201.
            this.SlotLobbyView = new ViewID(201, "SlotLobby", this);

            this.DefaultView = this.SlotLobbyView;
        }
    }

    // Web Casino
    public class WebCasinoScene : SceneID
    {
        public readonly ViewID WebCasino;

        public WebCasinoScene(int id, string name)
            : base(id, name)
        {
            // This view uses id 200, the lowest of the 200 block.
            this.WebCasino = new ViewID(200, "WebCasino", this);

            this.DefaultView = this.WebCasino;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class SportsLobbyScene : SceneID
    {
        // Memebr variables
        public readonly ViewID SportsLobby;
        public readonly ViewID Settings;
  
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SportsLobbyScene(int id, string name) : base(id, name)
        {
            // Every scene with a "Settings" view gives it a different id (11, 94, 125, 127), so
            // they are separate entries that share one name.
            this.SportsLobby = new ViewID(124, "SportsLobby", this);
            this.Settings = new ViewID(125, "Settings", this);


            this.DefaultView = this.SportsLobby;
        }
    }


    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class LeagueSelectScene : SceneID
    {
        // Memebr variables

        public readonly ViewID LeagueSelect;
        public readonly ViewID Settings;
     

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public LeagueSelectScene(int id, string name) : base(id, name)
        {
            // The league views use ids 126 and 127.
            this.LeagueSelect = new ViewID(126, "LeagueSelect", this);
            this.Settings = new ViewID(127, "Settings", this);
        

            this.DefaultView = this.LeagueSelect;
        }

    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class LobbyScene : SceneID
    {

        //Member variables

        public readonly ViewID Lobby;
        public readonly ViewID Settings;
        public readonly ViewID GameTypePopup;
        public readonly ViewID GameRules;
     

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public LobbyScene(int id, string name) : base(id, name)
        {
            // Lobby view ids are 10, 11, 12 and 14. Id 13 is not used in this scene.
            this.Lobby = new ViewID(10, "GameLobby", this);
            this.Settings = new ViewID(11, "Settings", this);
            this.GameTypePopup = new ViewID(12, "GameTypePopup", this);
            this.GameRules = new ViewID(14, "GameRules", this);
           

            this.DefaultView = this.Lobby;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class FootBallGameScene : SceneID
    {
        /// <summary>
        /// Views in this scene take ids 15 to 36, plus 134 for bonus picks. The soccer scene
        /// continues at 37, so ids must stay clear of that range.
        /// </summary>
        private const int SCORE_TRACK_POPUP_ID = 15;
        private const int RESULT_POPUP_ID = 16;
        private const int POPUP_PICKS_ID = 17;
        private const int GAME_OVER_POPUP_ID = 18;
        private const int GAME_PLAY_SUBBET_ID = 19;
        private const int QUICK_PICKS_ID = 20;
        private const int SHORT_QUICK_PICKS_ID = 21;
        private const int TEAM_PICKS_ID = 22;
        private const int PLAYER_PICKS_ID = 23;
        private const int INVITE_FRIENDS_POPUP_ID = 24;
        private const int ACTIVE_PROP_PICKS_ID = 25;
        private const int AVAILABLE_PROP_PICKS_ID = 26;
        private const int PLAY_RECAP_ID = 27;
        private const int PLAY_HISTORY_ID = 28;
        private const int CHAT_ID = 29;
        private const int PLAYER_PICKS_OFFENSE_ID = 30;
        private const int PLAYER_PICKS_DEFENCE_ID = 31;
        private const int PENDING_PICKS_ID = 32; 
        private const int ADD_CHIPS_ID = 33;
        private const int GAME_INFO =34;
        private const int LEADER_BOARD = 35;
        private const int REPEAT_PICKS = 36;
        /// <summary>
        /// This id sits outside the 15 to 36 block used by the rest of the scene.
        /// </summary>
        private const int BONUS_PICKS = 134;


        public readonly ViewID ScoreTrackPopup;
        public readonly ViewID ResultPopup;
        public readonly ViewID PopupPicks;
        public readonly ViewID GameOverPopup;
        public readonly ViewID GamePlaySubbet;
        public readonly ViewID QuickPicks;
        public readonly ViewID ShortQuickPicks;
        public readonly ViewID TeamPicks;
        public readonly ViewID PlayerPicks; 
        public readonly ViewID InviteFriendsPopUp;
        public readonly ViewID ActivePropPicks;
        public readonly ViewID AvailablePropPicks;
        public readonly ViewID PlayRecap;
        public readonly ViewID PlayHistory;
        public readonly ViewID Chat;
        public readonly ViewID PlayerPicksOffense;
        public readonly ViewID PlayerPicksDefence;
        public readonly ViewID PendingPicks;
        public readonly ViewID AddChips;
        public readonly ViewID GameInfo;
        
        /// <summary>
        /// ExitButton, ToLobby, ToActiveGames and QuickPicksButton are not assigned in this
        /// constructor, so they stay null for this scene.
        /// </summary>
        public readonly ViewID ExitButton;
        public readonly ViewID ToLobby;
        public readonly ViewID ToActiveGames;
        public readonly ViewID LeaderBoard;
        public readonly ViewID RepeatPicks;
        public readonly ViewID QuickPicksButton;
        public readonly ViewID BonusPicks;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public FootBallGameScene(int id, string name) : base(id, name)
        {
            
            // Each view here takes its id from the private constants above, so an id change
            // belongs in those constants.
            this.ScoreTrackPopup = new ViewID(SCORE_TRACK_POPUP_ID, "ScoreTrackPopUp", this);
            this.ResultPopup = new ViewID(RESULT_POPUP_ID, "ResultPopUp", this);
            this.PopupPicks = new ViewID(POPUP_PICKS_ID, "PopupPicks", this);
            this.GameOverPopup = new ViewID(GAME_OVER_POPUP_ID, "GameOverPopup", this);
            this.GamePlaySubbet = new ViewID(GAME_PLAY_SUBBET_ID, "GamePlaySubbet", this);
            this.QuickPicks = new ViewID(QUICK_PICKS_ID, "QuickPicks", this);
            this.ShortQuickPicks = new ViewID(SHORT_QUICK_PICKS_ID, "ShortQuickPicks", this);
            this.TeamPicks = new ViewID(TEAM_PICKS_ID, "TeamPicks", this);
            this.PlayerPicks = new ViewID(PLAYER_PICKS_ID, "PlayerPicks", this);
            this.InviteFriendsPopUp = new ViewID(INVITE_FRIENDS_POPUP_ID, "InviteFriendsPopUp", this);
            this.ActivePropPicks = new ViewID(ACTIVE_PROP_PICKS_ID, "ActivePropPicks", this);
            this.AvailablePropPicks = new ViewID(AVAILABLE_PROP_PICKS_ID, "AvailablePropPicks", this);
            this.PlayRecap = new ViewID(PLAY_RECAP_ID, "PlayRecap", this);
            this.PlayHistory = new ViewID(PLAY_HISTORY_ID, "PlayHistory", this);
            this.Chat = new ViewID(CHAT_ID, "Chat", this);
            this.PlayerPicksOffense = new ViewID(PLAYER_PICKS_OFFENSE_ID, "PlayerPicksOffense", this);
            this.PlayerPicksDefence = new ViewID(PLAYER_PICKS_DEFENCE_ID, "PlayerPicksDefence", this);
            this.PendingPicks = new ViewID(PENDING_PICKS_ID,"PendingPicks",this);
            this.AddChips = new ViewID(ADD_CHIPS_ID,"AddChips",this);
            this.GameInfo = new ViewID(GAME_INFO,"GameInfo",this);
            this.LeaderBoard = new ViewID(LEADER_BOARD,"LeaderBoard",this);
            this.RepeatPicks = new ViewID(REPEAT_PICKS,"RepeatPicks",this);
            this.BonusPicks = new ViewID(BONUS_PICKS,"BonusPicks",this);

            
            // The default is the GamePlaySubbet view, not the first view created.
            this.DefaultView = this.GamePlaySubbet;
        }
    }


    public class SoccerGameScene : SceneID
    {

        /// <summary>
        /// Soccer view ids run 37 to 66 and then 77 to 84. Numbers 67 to 76 are not used by this
        /// scene.
        /// </summary>
        private const int INIT_ID = 37;
        private const int SCORE_TRACK_POPUP_ID = 38;
        private const int RESULT_POPUP_ID = 39;
        private const int POPUP_PICKS_ID = 40;
        private const int GAME_OVER_POPUP_ID = 41;
        private const int GAME_PLAY_SUBBET_ID = 42;
        private const int QUICK_PICKS_ID = 43;
        private const int SHORT_QUICK_PICKS_ID = 44;
        private const int TEAM_PICKS_ID = 45;
        private const int PLAYER_PICKS_ID = 46;
        private const int INVITE_FRIENDS_POPUP_ID = 47;
        private const int ACTIVE_PROP_PICKS_ID = 48;
        private const int AVAILABLE_PROP_PICKS_ID = 49;
        private const int PLAY_RECAP_ID = 50;
        private const int PLAY_HISTORY_ID = 51;
        private const int CHAT_ID = 52;
        private const int PLAYER_PICKS_OFFENSE_ID = 53;
        private const int PLAYER_PICKS_DEFENCE_ID = 54;
        private const int PENDING_PICKS_ID = 55; 
        private const int ADD_CHIPS_ID = 56;
        private const int GAME_INFO = 57;
        private const int EXIT_BUTTON = 58;
        private const int LOBBY_BUTTON = 59;
        private const int ACTIVE_GAMES_BTN = 60;
        private const int LEADER_BOARD = 61;
        private const int REPEAT_PICKS = 62;
        private const int QUICK_PICKS_BUTTON = 63;
        private const int BET_HISTORY = 64;
        private const int QUICK_PICKS_CURRENT_DRIVE = 65;
        private const int QUICK_PICKS_NEXT_DRIVE = 66; 
        /// <summary>
        /// The numbering jumps from 66 to 77 here.
        /// </summary>
        private const int QUICK_PICKS_GAME_START_COUNTER = 77;
        private const int QUICK_PICKS_BAND = 78;
        private const int QUICK_PICKS_RING = 79;
        private const int QUICK_PICKS_SUBMIT_PICK_ITEM = 80;
        private const int QUICK_PICKS_SUBMIT = 81;
        private const int PICK_RESOLUTION = 82;
        private const int PAST_PICKS_BUTTON = 83;
        private const int QUICK_PICKS_SUBMIT_POPUP = 84;

        /// <summary>
        /// A few fields in this class, such as QuickPicksSubmitPickItem and BetScreenButton, use
        /// names that differ from their constants. Match them by the constructor lines below, not
        /// by name.
        /// </summary>
        public readonly ViewID Init;
        public readonly ViewID ScoreTrackPopup;
        public readonly ViewID ResultPopup;
        public readonly ViewID PopupPicks;
        public readonly ViewID GameOverPopup;
        public readonly ViewID GamePlaySubbet;
        public readonly ViewID QuickPicksCurrentDrive;
        public readonly ViewID QuickPicksNextDrive;
        public readonly ViewID QuickPicks;
		public readonly ViewID QuickPicksGameStartCounter;
        public readonly ViewID QuickPicksBand;
        public readonly ViewID QuickPicksRing;
        public readonly ViewID QuickPicksSubmitPickItem;
        public readonly ViewID QuickPicksSubmit;
        public readonly ViewID PickResolution;
        public readonly ViewID BetScreenButton;
        public readonly ViewID QuickPicksSubmitPicksPopup;

        public readonly ViewID ShortQuickPicks;
        public readonly ViewID TeamPicks;
        public readonly ViewID PlayerPicks;
        public readonly ViewID InviteFriendsPopUp;
        public readonly ViewID ActivePropPicks;
        public readonly ViewID AvailablePropPicks;
        public readonly ViewID PlayRecap;
        public readonly ViewID PlayHistory;
        public readonly ViewID Chat;
        public readonly ViewID PlayerPicksOffense;
        public readonly ViewID PlayerPicksDefence;
        public readonly ViewID PendingPicks;
        public readonly ViewID AddChips;
        public readonly ViewID GameInfo;

        public readonly ViewID ExitButton;
        public readonly ViewID ToLobby;
        public readonly ViewID ToActiveGames;
        public readonly ViewID LeaderBoard;
        public readonly ViewID RepeatPicks;
        public readonly ViewID QuickPicksButton;
        public readonly ViewID BetScreen;
        
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public SoccerGameScene(int id, string name) : base(id, name)
        {
            // Views are created in a different order from the field and constant lists. Order does
            // not matter, because each view is keyed only by its id.
            this.Init = new ViewID(INIT_ID, "Init", this);
            this.ScoreTrackPopup = new ViewID(SCORE_TRACK_POPUP_ID, "ScoreTrackPopUp", this);
            this.ResultPopup = new ViewID(RESULT_POPUP_ID, "ResultPopUp", this);
            this.PopupPicks = new ViewID(POPUP_PICKS_ID, "PopupPicks", this);
            this.GameOverPopup = new ViewID(GAME_OVER_POPUP_ID, "GameOverPopup", this);
            this.GamePlaySubbet = new ViewID(GAME_PLAY_SUBBET_ID, "GamePlaySubbet", this);
            this.QuickPicks = new ViewID(QUICK_PICKS_ID, "QuickPicks", this);
             this.QuickPicksCurrentDrive = new ViewID(QUICK_PICKS_CURRENT_DRIVE, "QuickPicksCurrentDrive", this);
             this.QuickPicksNextDrive = new ViewID(QUICK_PICKS_NEXT_DRIVE, "QuickPicksNextDrive", this);
            this.ShortQuickPicks = new ViewID(SHORT_QUICK_PICKS_ID, "ShortQuickPicks", this);
            this.TeamPicks = new ViewID(TEAM_PICKS_ID, "TeamPicks", this);
            this.PlayerPicks = new ViewID(PLAYER_PICKS_ID, "PlayerPicks", this);
            this.InviteFriendsPopUp = new ViewID(INVITE_FRIENDS_POPUP_ID, "InviteFriendsPopUp", this);
            this.ActivePropPicks = new ViewID(ACTIVE_PROP_PICKS_ID, "ActivePropPicks", this);
            this.AvailablePropPicks = new ViewID(AVAILABLE_PROP_PICKS_ID, "AvailablePropPicks", this);
            this.PlayRecap = new ViewID(PLAY_RECAP_ID, "PlayRecap", this);
            this.PlayHistory = new ViewID(PLAY_HISTORY_ID, "PlayHistory", this);
            this.Chat = new ViewID(CHAT_ID, "Chat", this);
            this.PlayerPicksOffense = new ViewID(PLAYER_PICKS_OFFENSE_ID, "PlayerPicksOffense", this);
            this.PlayerPicksDefence = new ViewID(PLAYER_PICKS_DEFENCE_ID, "PlayerPicksDefence", this);
            this.PendingPicks = new ViewID(PENDING_PICKS_ID,"PendingPicks",this);
            this.AddChips = new ViewID(ADD_CHIPS_ID,"AddChips",this);
            this.GameInfo = new ViewID(GAME_INFO,"GameInfo",this);
            this.ExitButton = new ViewID(EXIT_BUTTON,"ExitButton",this);
            this.ToLobby = new ViewID(LOBBY_BUTTON,"LobbyButton",this);
            this.ToActiveGames = new ViewID(ACTIVE_GAMES_BTN,"ActiveGames",this);
            this.LeaderBoard = new ViewID(LEADER_BOARD,"LeaderBoard",this);
            this.RepeatPicks = new ViewID(REPEAT_PICKS,"RepeatPicks",this);
            this.QuickPicksButton = new ViewID(QUICK_PICKS_BUTTON,"QuickPicksButton", this);
            // The field BetScreen is built from the BET_HISTORY id with the view name
            // "BetHistory".
            this.BetScreen = new ViewID(BET_HISTORY, "BetHistory", this);
			this.QuickPicksGameStartCounter = new ViewID(QUICK_PICKS_GAME_START_COUNTER, "QuickPicksGameStartCounter", this);
            this.QuickPicksBand = new ViewID(QUICK_PICKS_BAND, "QuickPicksBand", this);
            this.QuickPicksRing = new ViewID(QUICK_PICKS_RING, "QuickPicksRing", this);
            this.QuickPicksSubmitPickItem = new ViewID(QUICK_PICKS_SUBMIT_PICK_ITEM, "QuickPicksSubmitPickItem", this);
            this.QuickPicksSubmit = new ViewID(QUICK_PICKS_SUBMIT, "QuickPicksSubmit", this);
            this.PickResolution = new ViewID(PICK_RESOLUTION, "PickResolution", this);
            // The field BetScreenButton is built from the PAST_PICKS_BUTTON id.
            this.BetScreenButton = new ViewID(PAST_PICKS_BUTTON, "BetScreenButton", this);
            // The view name here is the same string used by QuickPicksRing, so the two views share
            // a name but have different ids (84 and 79).
            this.QuickPicksSubmitPicksPopup = new ViewID(QUICK_PICKS_SUBMIT_POPUP, "QuickPicksRing", this);


            // No default view is set for this scene, so DefaultView is null. Code that opens the
            // scene's default view gets nothing here.
            this.DefaultView = null;
        }
    }


    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class GameSelectScene : SceneID
    {
        // Memebr variables
        public readonly ViewID FEATURESELECTGAME;
        public readonly ViewID USERGAMESRESULTS;
        public readonly ViewID SEARCHPAGE;
        public readonly ViewID CREATEGAME;
        public readonly ViewID SELECTFANTASYGAME;
        public readonly ViewID JOININVITE;
        
        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public GameSelectScene(int id, string name) : base(id, name)
        {
            // Game-select views use ids 85 to 89.
            this.FEATURESELECTGAME = new ViewID(85, "FeatureGameSelect", this);
            this.USERGAMESRESULTS = new ViewID(86, "UserGameResults", this);
            this.SEARCHPAGE = new ViewID(87, "SearchPage", this);
            // The view name string is used exactly as written; a lookup by name must use this
            // exact spelling.
            this.CREATEGAME = new ViewID(88, "CraeteGame", this);
            // SELECTFANTASYGAME is not assigned in this constructor, so it stays null.
            this.JOININVITE = new ViewID(89, "JoinInvite", this);

            this.DefaultView = this.FEATURESELECTGAME;
        }
    }

    /// <summary>
    /// Defines the scene that contain all the different views that allow
    /// application to turn on and off individual views as needed.
    /// </summary>
    public class ActiveGameScene : SceneID
    {
        // Memebr variables

        public readonly ViewID ActiveGames;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public ActiveGameScene(int id, string name) : base(id, name)
        {
            // This view uses id 90. The scene itself has id 9.
            this.ActiveGames = new ViewID(90, "ActiveGames", this);

            this.DefaultView = this.ActiveGames;
        }
    }

    /// <summary>
    /// Defines the views that are only used for the
    /// past tournaments scene.
    /// </summary>
    public class PastTournamentScene : SceneID
    {
        public readonly ViewID PastTournamentsFeatureGames;
        public readonly ViewID PastTournamentsList;
        public readonly ViewID GameResult;
        public readonly ViewID PickHistory;
        public readonly ViewID BonusPickHistory;



        public PastTournamentScene(int id, string name)
            : base(id, name)
        {
            // The list view is created first and becomes the default below. The feature-games view
            // (133) and bonus history (135) use ids outside the 128 to 130 run.
            this.PastTournamentsList = new ViewID(128, "PastTournamentsList", this);
            this.GameResult = new ViewID(129, "GameResult", this);
            this.PickHistory = new ViewID(130, "PickHistory", this);
            this.PastTournamentsFeatureGames = new ViewID (133, "PastTournamentsFeatureGames", this);
            this.BonusPickHistory = new ViewID (135, "BonusPickHistory", this);
            


            this.DefaultView = this.PastTournamentsList;
            
        }
    }

    public class GameHistoryScene : SceneID
    {
        public readonly ViewID SelectPlayMode;
        public readonly ViewID SocialUserGame;
        public readonly ViewID ResolveSideBets;
        public readonly ViewID SocialGameResult;
        public readonly ViewID PickHistory;
        public readonly ViewID ResolvedPropPicks;

        /// <summary>
        /// Sets up a scene with all the views to control.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
		public GameHistoryScene(int id, string name) : base(id, name)
        {
            // Game-history view ids are 107, 108, 111, 112, 114 and 116. The gaps between them are
            // not used by any scene shown.
            this.SelectPlayMode = new ViewID(107, "SelectPlayMode", this);
            this.SocialUserGame = new ViewID(108, "SocialUserGame", this);
            this.ResolveSideBets = new ViewID(111, "ResolveSideBets", this);
            this.SocialGameResult = new ViewID(112, "SocialGameResult", this);
            // This PickHistory view (114) is a separate entry from the one in PastTournamentScene
            // (130).
            this.PickHistory = new ViewID(114, "PickHistory", this);
			this.ResolvedPropPicks = new ViewID(116, "ResolvedPropPicks", this);


			// The default is the second view created, not the first.
			this.DefaultView = this.SocialUserGame;
        }
    }
}
