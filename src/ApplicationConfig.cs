using UnityEngine;
using System.Collections.Generic;
using GarsaVik.NetworkServices.HTTPService;

    /// <summary>
    /// Base settings asset. Subclasses supply the views and the loaders.
    /// </summary>
    [System.Serializable]
    public abstract class ApplicationConfig : ScriptableObject
    {
        /// <summary>
        /// The m instance.
        /// </summary>
        protected static ApplicationConfig mInstance;

        /// <summary>
        /// To Instantiate the  dialogue decorator configuration
        /// </summary>
        public GarsaVikConfig _StatusDialougeConfig;

        /// <summary>
        /// Device managers alert dialogue configuration
        /// </summary>
        public GarsaVikConfig _AlertDialougeConfig;


        public GarsaVikConfig _NotificationConfig;
        public GarsaVikConfig _PurchaseConfig;
        public GarsaVikConfig _CommonAlerts;

        /// <summary>
        /// Application Log Level
        /// </summary>
        public GARSAVIKLogLevel _LogLevel = GARSAVIKLogLevel.ALL;

        /// <summary>
        /// Will be used if you want to log the Twilio SDK Log
        /// </summary>
        public GARSAVIKLogLevel _VCLogLevel = GARSAVIKLogLevel.ALL;

        /// <summary>
        /// HTTP Log Level
        /// </summary>
        public List<HTTPRequestState> _HTTPLogLevel;

       
        #region VIEW Configuration

        public abstract ViewID DEFAULT_VIEW { get; }

        public abstract ViewID SplashScreen { get; }

        public abstract ViewID LoginScreen { get; }

        /// <summary>
        /// Gets the game menu view name. To Support Different level if needed
        /// </summary>
        /// <value>The game menu view name.</value>
        public abstract ViewID LobbyScreen { get; }

        /// <summary>
        /// To Return the Instance of the Loader Attached to Views
        /// Derived Class Should Implement Factory Pattern Here.
        /// </summary>
        /// <returns>The loader.</returns>
        /// <param name="view">View.</param>
        public abstract AbstractLoadView GetLoader(ViewID view);

        #endregion

        #region // ApplicationConfig Properties

        /// <summary>
        /// To return the instance of the Game Configuration.May Need a Singleton..!!
        /// </summary>
        /// <value>The instance.</value>
        public static ApplicationConfig Instance
        {
            get
            {
                if (mInstance == null)
                {
                    // Loaded from a Resources asset named GarsaVikCasinoApplicationConfig. If it
                    // is missing, an empty instance is created so callers never get null, but its
                    // fields keep their defaults.
                    mInstance = Resources.Load<GarsaVikCasinoApplicationConfig>("GarsaVikCasinoApplicationConfig");
                    if (mInstance == null)
                    {
                        mInstance = CreateInstance<GarsaVikCasinoApplicationConfig>();
                        PickitUtils.LogCriticalError("Unable to Application Config");
                    }
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Loads the config by the asset name in the given reference. The reference must not be
        /// null, and the result is null when no matching resource is found.
        /// </summary>
        public static T GetConfig<T>(GarsaVikConfig config) where T : GarsaVikConfig
        {
            return (T)Resources.Load<T>(config.AssetName);
        }

        #endregion
     }
