/*
 * Turns a JSON message string into a Notification. ParseNotification reads header fields from the
 * message's "notif" object, then tests a fixed series of payload keys. Each key it finds is handed
 * to a nested static Parse that builds a NotificationData subclass. Most of those subclasses fill
 * shared display fields and a list of Containers (text, images and Actions) through
 * ParseNotificationData, and some add their own "data" sub-object. Assigning CampaignCode during
 * parsing also writes ApplicationProperty.Campaign_Code, so parsing changes shared state and the
 * last message parsed decides that value. Action.StartAction passes a chosen action on to
 * NotificationManager, and the remaining nested classes only hold string constants.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
namespace GarsaVik.Notifications
{
	/// <summary>
	/// Holds one parsed message: header values taken from the "notif" object plus one payload
	/// object. Instances normally come from ParseNotification, but every property has a public
	/// setter, so callers can also build or change one by hand.
	/// </summary>
	public class Notification
    {
        #region Properties
        private String code;
        private String key;
        /// <summary>
        /// The payload exactly as the matching nested Parse returned it; stays null when no payload
        /// key is present or that Parse returned null.
        /// </summary>
        private object dataObject;
        /// <summary>
        /// Set at the end of ParseNotification to the same reference as dataObject, typed as
        /// NotificationData so callers can read the shared fields without a cast.
        /// </summary>
        private NotificationData data;
        /// <summary>
        /// ParseNotification never assigns this, so it keeps its enum default unless a caller sets
        /// it.
        /// </summary>
        private NotificationSource notifSource;
        private String id;
        private String snd;
		private NotificationType notifType;
        /// <summary>
        /// Nullable so that three states survive parsing: null when "imd" is absent, otherwise the
        /// true or false the message carried.
        /// </summary>
        private bool? immediate;
        /// <summary>
        /// Filled from "cnt" and left at 0 when that key is absent.
        /// </summary>
        private int count;
        /// <summary>
        /// Only some payload blocks in ParseNotification assign this; for the rest it keeps the
        /// enum default.
        /// </summary>
        private BroadcastKeys broadCastKey;        
        #endregion

        public String Code
        {
            get { return code; }
            set { code = value; }
        }

        public String Key
        {
            get { return key; }
            set { key = value; }
        }

        public object DataObject
        {
            get { return dataObject; }
            set { dataObject = value; }
        }

        public NotificationData Data
        {
            get { return data; }
            set { data = value; }
        }

        public NotificationSource NotifSource
        {
            get { return notifSource; }
            set { notifSource = value; }
        }

        public String ID
        {
            get { return id; }
            set { id = value; }
        }

        public String Sound
        {
            get { return snd; }
            set { snd = value; }
        }

        public bool? ShowImmediate
        {
            get { return immediate; }
            set { immediate = value; }
        }

        public NotificationType NotifiType
        {
            get { return notifType; }
            set { notifType = value; }
        }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        public BroadcastKeys BroadCastKey
        {
            get { return broadCastKey; }
            set { broadCastKey = value; }
        }
        /// <summary>
        /// Read from the top level of the message, beside "notif" rather than inside it.
        /// </summary>
        private string uuid;
       
        public string Uuid
        {
            get { return uuid; }
            set { uuid = value; }
        }
        /// <summary>
        /// parse and returns the notification otherwise returns null on error
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        #region Public Methods
        public static Notification ParseNotification(string jsonStr)
        {
            // A null or empty string returns null at once, without calling the JSON parser.
            if (jsonStr != null && jsonStr.Length > 0)
            {
                // The whole message is parsed once: the header and payload come from its "notif"
                // member, and the uuid from its top level.
                JSONNode jsonNode = JSON.Parse(jsonStr);
                JSONNode jsonObj = jsonNode["notif"] != null ? jsonNode["notif"].AsObject : null;
                // A missing or empty "notif" object skips all the work below and falls through to
                // the final return null.
                if (jsonObj != null && jsonObj.Count > 0)
                {
                    Notification notification = new Notification();
                    // Code, Key, Sound and ID are kept as strings and stay null when their keys
                    // are absent.
                    notification.Code = jsonObj["code"] != null ? jsonObj["code"].Value : null;
                    notification.Key = jsonObj["key"] != null ? jsonObj["key"].Value : null;
                    notification.Sound = jsonObj["snd"] != null ? jsonObj["snd"].Value : null;
					// A missing "typ" falls back to NotificationType.NORMAL; any integer present is
					// cast as-is, so an undefined value passes through without error.
					notification.NotifiType = jsonObj["typ"] != null ? (NotificationType)jsonObj["typ"].AsInt : NotificationType.NORMAL;	
                    // ShowImmediate is assigned only when "imd" is present, so an absent key
                    // leaves it null instead of false.
                    if (jsonObj["imd"] != null)
                        notification.ShowImmediate = jsonObj["imd"].AsBool;
                    // Writes the backing field directly, which has the same effect as the Count
                    // setter.
                    notification.count = jsonObj["cnt"] != null ? jsonObj["cnt"].AsInt : 0;
                    notification.ID = jsonObj["id"] != null ? jsonObj["id"].Value : null;
                    //Parsing Specific Notification Data
                    if (jsonObj["marNotif"] != null)
                        notification.dataObject = MarkettingNotification.Parse(jsonObj["marNotif"]);
                    // The payload checks are separate ifs, not else-ifs, so when a message carries
                    // several payload keys every matching Parse runs and the last one in this
                    // order decides DataObject. For example, with both "marNotif" and "promoNotif"
                    // present, DataObject ends up as the PromotionNotification.
                    if (jsonObj["promoNotif"] != null)
                        notification.dataObject = PromotionNotification.Parse(jsonObj["promoNotif"]);
                    if (jsonObj["passRecNotif"] != null)
                        notification.dataObject = PasswordRecovaryNotification.Parse(jsonObj["passRecNotif"]);
                    if (jsonObj["gamejoinNotif"] != null)
                        notification.dataObject = GameJoinNotification.Parse(jsonObj["gamejoinNotif"]);
                    if (jsonObj["inviteNotif"] != null)
                        notification.dataObject = InviteNotification.Parse(jsonObj["inviteNotif"]);
                    if (jsonObj["gameResNotif"] != null)
                        notification.dataObject = GameResultNotification.Parse(jsonObj["gameResNotif"]);
                    if (jsonObj["lvlNotif"] != null)
                    {
                        // "lvlNotif", "lyltNotif", "unlockNotif" and "lvlXpNotif" all set
                        // BroadcastKeys.LevelXp, while each of them builds its own LevelingData
                        // subclass as the payload.
                        notification.BroadCastKey = BroadcastKeys.LevelXp;
                        notification.dataObject = LvlUpNotification.Parse(jsonObj["lvlNotif"]);
                    }
                    if (jsonObj["lyltNotif"] != null)
                    {
                        notification.BroadCastKey = BroadcastKeys.LevelXp;
                        notification.dataObject = LoyaltyNotifications.Parse(jsonObj["lyltNotif"]);
                    }
					if (jsonObj["walletNotif"] != null) {
						// Wallet payloads are the only ones that set BroadcastKeys.SpinWallet.
						notification.BroadCastKey = BroadcastKeys.SpinWallet;
						notification.dataObject = WalletNotification.Parse(jsonObj["walletNotif"]);
					}
					if (jsonObj["saleOfferNotif"] != null) {
						// Sale offer payloads set BroadcastKeys.SaleOffer and build a
						// SaleOfferNotification with its own "data" block.
						notification.BroadCastKey = BroadcastKeys.SaleOffer;
						notification.dataObject = SaleOfferNotification.Parse(jsonObj["saleOfferNotif"]);
					}
					
					if (jsonObj["unlockNotif"] != null) {
						notification.BroadCastKey = BroadcastKeys.LevelXp;
						notification.dataObject = LvlUnlcokNotification.Parse(jsonObj["unlockNotif"]);
					}
					if (jsonObj["lvlXpNotif"] != null) {
						notification.BroadCastKey = BroadcastKeys.LevelXp;
						notification.dataObject = LvlXPNotification.Parse(jsonObj["lvlXpNotif"]);
					}
                    if (jsonObj["giftNotif"] != null)
                    {
                        // BroadCastKey is overwritten the same way as DataObject. With both
                        // "lvlNotif" and "giftNotif" present, it ends as Gifting and the payload
                        // is the GiftingNotification.
                        notification.BroadCastKey = BroadcastKeys.Gifting;
                        notification.dataObject = GiftingNotification.Parse(jsonObj["giftNotif"]);
                    }
                    if (jsonObj["leaderBoardNotif"] != null)
                    {
                        // Leader board and tournament payloads below are parsed without the shared
                        // NotificationData fields, apart from the tournament end payload, which
                        // also reads them.
                        notification.BroadCastKey = BroadcastKeys.LeaderBoard;
                        notification.dataObject = LeaderBoardNotification.Parse(jsonObj["leaderBoardNotif"]);
                    }
                    if (jsonObj["tournStartNotif"] != null)
                    {
                        notification.BroadCastKey = BroadcastKeys.TournamentStart;
                        notification.dataObject = TournamentStartNotification.Parse(jsonObj["tournStartNotif"]);
                    }
                    if (jsonObj["tournEndNotif"] != null) {
						notification.BroadCastKey = BroadcastKeys.TournamentEnd;
						notification.dataObject = TournamentEndNotification.Parse (jsonObj["tournEndNotif"]);
					}
					// From here on, the blocks leave BroadCastKey unchanged. Alone, such a payload
					// keeps the enum default; combined with an earlier block that set a key, it
					// keeps that key while still replacing DataObject.
					if (jsonObj["gucNotif"] != null) {
						notification.dataObject = GuestConversionNotification.Parse(jsonObj["gucNotif"]);
					}
					if (jsonObj["moreCoinsNotif"] != null) {
						notification.dataObject = MoreCoinsNotification.Parse(jsonObj["moreCoinsNotif"]);
					}
					if (jsonObj["onRollNotif"] != null) {
						notification.dataObject = OnRollNotification.Parse(jsonObj["onRollNotif"]);
					}
					if (jsonObj["lowCoinsNotif"] != null) {
						notification.dataObject = LowCoinsNotification.Parse(jsonObj["lowCoinsNotif"]);
					}
					if (jsonObj["proTipNotif"] != null) {
						notification.dataObject = ProtipNotification.Parse(jsonObj["proTipNotif"]);
					}
					if (jsonObj["hpyHoursUlckGameNotif"] != null) {
						notification.dataObject = HappyHoursNotification.Parse(jsonObj["hpyHoursUlckGameNotif"]);
					}
					// SpecialOfferNotification.Parse has no empty-node check and never returns
					// null, unlike the other payload parsers here.
					if (jsonObj["splOfferNotif"] != null) {
						notification.dataObject = SpecialOfferNotification.Parse (jsonObj ["splOfferNotif"]);
					}
					if (jsonObj["fbLikeNotif"] != null) {
						notification.dataObject = FBLikeUsNotification.Parse(jsonObj["fbLikeNotif"]);
					}
                    // Every payload class built above derives from NotificationData, so Data is
                    // either the same object as DataObject or null along with it.
                    notification.Data = notification.dataObject as NotificationData;
					// Uuid is taken from the top-level node, so a "uuid" placed inside "notif"
					// would not be read here.
					notification.Uuid = jsonNode["uuid"] != null ? jsonNode["uuid"].Value : null;
	                return notification;
	            }
	        }
	        // Reached when the string is null or empty, or when the parsed message has no
	        // non-empty "notif" object.
	        return null;           
        }
		/// <summary>
		/// Lists ten properties for logging. BroadCastKey and Uuid are left out, and DataObject and
		/// Data print through their own ToString.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("[Notification: Code={0}, Key={1}, DataObject={2}, Data={3}, NotifSource={4}, ID={5}, Sound={6}, ShowImmediate={7}, NotifiType={8}, Count={9}]", Code, Key, DataObject, Data, NotifSource, ID, Sound, ShowImmediate, NotifiType, Count);
		}
        #endregion

        #region Nested Data Class
        /// <summary>
        /// Base for every payload type. Subclasses call the protected ParseNotificationData from
        /// their static Parse to fill the shared fields, then add anything of their own.
        /// </summary>
        public  class NotificationData
        {
            private String vtype;
            private String url;
            private string fuuid;
            private string mode;
            private int sportsId;
            private string sportsname;
            private string leagueId;
            private List<Container> conts;
            private string cid;
            /// <summary>
            /// Besides storing the value, the setter copies it into
            /// ApplicationProperty.Campaign_Code. ParseNotificationData assigns this on every call,
            /// so each payload parsed that way overwrites the shared value, and with null when
            /// "cid" is absent.
            /// </summary>
            public String CampaignCode
            {
                get { return cid; }
                set {
                    cid = value;
                    ApplicationProperty.Campaign_Code = cid;
                }
            }

            /// <summary>
            /// A null or empty node leaves every field untouched. Otherwise each shared key is read
            /// with a null or 0 default. Containers are appended rather than replaced, so calling
            /// this twice on one instance with a two-item "cont" array leaves four containers.
            /// </summary>
            protected void ParseNotificationData(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    ViewType = jsonNode["vtyp"] != null ? jsonNode["vtyp"].Value : null;
                    MediaURL = jsonNode["url"] != null ? jsonNode["url"].Value : null;
                    Fuuid = jsonNode["fuuid"] != null ? jsonNode["fuuid"].Value : null;
                    Mode = jsonNode["mode"] != null ? jsonNode["mode"].Value : null;
                    // Converted to int, with 0 standing for an absent "sportsId".
                    SportsId = jsonNode["sportsId"] != null ? jsonNode["sportsId"].AsInt : 0;
                    SportsName = jsonNode["sportsName"] != null ? jsonNode["sportsName"].Value : null;
                    LeagueID = jsonNode["leagueId"] != null ? jsonNode["leagueId"].Value : null;
                    CampaignCode = jsonNode["cid"] != null ? jsonNode["cid"].Value : null;
                    // Each non-null entry in the "cont" array becomes a Container. Content stays
                    // null unless at least one container was added.
                    if (jsonNode["cont"] != null)
                    {
                        JSONArray contArray = jsonNode["cont"].AsArray;
                        if (contArray != null && contArray.Count > 0)
                        {
                            foreach (JSONNode child in contArray)
                            {
                                if (child != null)
                                {
                                    Container cont = Container.ParseContainer(child);
                                    if (cont != null)
                                        AddContainer(cont);
                                }
                            }
                        }
                    }
                }
            }

            public String ViewType
            {
                get { return vtype; }
                set { vtype = value; }
            }

            public String Fuuid
            {
                get { return fuuid; }
                set { fuuid = value; }
            }

            public int SportsId
            {
                get { return sportsId; }
                set { sportsId = value; }
            }
            public String Mode
            {
                get { return mode; }
                set { mode = value; }
            }
            public string MediaURL
            {
                get { return url; }
                set { url = value; }
            }

            public string SportsName
            {
                get { return sportsname; }
                set { sportsname = value; }
            }

            public string LeagueID
            {
                get { return leagueId; }
                set { leagueId = value; }
            }

            public List<Container> Content
            {
                get { return conts; }
                set { conts = value; }
            }

            /// <summary>
            /// Creates the list on first use, so Content is null until the first successful add.
            /// Returns false only for a null argument, which is not stored.
            /// </summary>
            public bool AddContainer(Container val)
            {
				if(val == null )return false;
				if(conts == null)
					conts = new List<Container>();
				
				conts.Add(val);
				return true;

            }
        }

        /// <summary>
        /// Like the other plain payload types below, adds no fields of its own. Parse returns null
        /// for a null or empty node and otherwise fills only the shared NotificationData fields.
        /// </summary>
        public class MarkettingNotification : NotificationData
        {
            public static MarkettingNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    MarkettingNotification markNotif = new MarkettingNotification();
                    markNotif.ParseNotificationData(jsonNode);
                    return markNotif;
                }
                return null;
            }
        }
        /// <summary>
        /// Plain payload type: fields come only from ParseNotificationData.
        /// </summary>
        public class PromotionNotification : NotificationData
        {
            public static PromotionNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    PromotionNotification promoNotif = new PromotionNotification();
                    promoNotif.ParseNotificationData(jsonNode);
                    return promoNotif;
                }
                return null;
            }
        }
        /// <summary>
        /// Plain payload type: fields come only from ParseNotificationData.
        /// </summary>
        public class GameJoinNotification : NotificationData
        {
            public static GameJoinNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    GameJoinNotification gameJoinNotif = new GameJoinNotification();
                    gameJoinNotif.ParseNotificationData(jsonNode);
                    return gameJoinNotif;
                }
                return null;
            }
        }
        /// <summary>
        /// Plain payload type: fields come only from ParseNotificationData.
        /// </summary>
        public class GameResultNotification : NotificationData
        {
            public static GameResultNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    GameResultNotification gameResNotif = new GameResultNotification();
                    gameResNotif.ParseNotificationData(jsonNode);
                    return gameResNotif;
                }
                return null;
            }
        }

		/// <summary>
		/// Plain payload type built for "gucNotif"; it sets no BroadCastKey in ParseNotification.
		/// </summary>
		public class GuestConversionNotification : NotificationData
		{
			public static GuestConversionNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0)
				{
					GuestConversionNotification gucNotif = new GuestConversionNotification();
					gucNotif.ParseNotificationData(jsonNode);
					return gucNotif;
				}
				return null;
			}
		}
       
        /// <summary>
        /// Shared base for the four level-style payloads. ParseLevelData adds a LevelUpData read
        /// from the node's "data" member on top of the shared fields.
        /// </summary>
        public class LevelingData : NotificationData
        {
            private LevelUpData levelUpData;

            public LevelUpData LevelUpContent
            {
                get { return levelUpData; }
                set { levelUpData = value; }
            }

            /// <summary>
            /// Reads the shared fields first, then "data". LevelUpContent stays null when "data" is
            /// absent, and the whole call does nothing for a null or empty node.
            /// </summary>
            protected void ParseLevelData(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    ParseNotificationData(jsonNode);
                    if (jsonNode["data"] != null)
                        LevelUpContent = LevelUpData.Parse(jsonNode["data"]);
                }
            }
        }

        /// <summary>
        /// Wallet payload base. ViewType here hides the inherited ViewType, and ParseWalletData
        /// fills both from the same "vtyp" key, so the value is the same whichever type the caller
        /// reads it through.
        /// </summary>
        public class WalletSpinData : NotificationData
        {

            private String viewType;
			private WalletSpinUpdateData spinWallet;

            public string ViewType
            {
                get { return viewType; }
                set { viewType = value; }
            }

			public WalletSpinUpdateData SpinWallet
            {
                get { return spinWallet; }
                set { spinWallet = value; }
            }

            /// <summary>
            /// SpinWallet is null when "data" is absent; otherwise it holds the balance string from
            /// "data".
            /// </summary>
            protected void ParseWalletData(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    ParseNotificationData(jsonNode);
                    viewType = jsonNode["vtyp"] != null ? jsonNode["vtyp"].Value : null;
					SpinWallet = jsonNode["data"] != null ? WalletSpinUpdateData.Parse (jsonNode ["data"]) : null;
                }
            }
        }

		/// <summary>
		/// Sale offer payload base. It uses the same hiding ViewType arrangement as WalletSpinData,
		/// with both copies filled from "vtyp".
		/// </summary>
		public class SaleOfferData : NotificationData
		{

			private String viewType;
			private SaleOfferUpdateData offerData;

			public string ViewType
			{
				get { return viewType; }
				set { viewType = value; }
			}

			public SaleOfferUpdateData OfferData
			{
				get { return offerData; }
				set { offerData = value; }
			}

			/// <summary>
			/// OfferData is null when "data" is absent; otherwise it carries the "display" string
			/// from that block.
			/// </summary>
			protected void ParseSaleOfferData(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0)
				{
					ParseNotificationData(jsonNode);
					viewType = jsonNode["vtyp"] != null ? jsonNode["vtyp"].Value : null;
					OfferData = jsonNode["data"] != null ? SaleOfferUpdateData.Parse (jsonNode ["data"]) : null;
				}
			}
		}

		/// <summary>
		/// Gifting payload base. GiftType is read from "vtyp", the same key that fills the
		/// inherited ViewType, so the two hold the same string after parsing.
		/// </summary>
		public class GiftingData : NotificationData
		{

			private String giftType;
			private GiftingPropertiesData giftNotificData;

			public string GiftType
			{
				get { return giftType; }
				set { giftType = value; }
			}

			public GiftingPropertiesData GiftNotificData
			{
				get { return giftNotificData; }
				set { giftNotificData = value; }
			}

			/// <summary>
			/// GiftNotificData is null when "data" is absent; otherwise it holds the gift count
			/// string.
			/// </summary>
			protected void ParseGiftingData(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0)
				{
					ParseNotificationData(jsonNode);
					GiftType = jsonNode["vtyp"] != null ? jsonNode["vtyp"].Value : null;
					GiftNotificData = jsonNode["data"] != null ? GiftingPropertiesData.Parse (jsonNode ["data"]) : null;
				}
			}
		}

        /// <summary>
        /// Unlike most payloads, this Parse never calls ParseNotificationData. The shared fields
        /// keep their defaults, Content stays null and ApplicationProperty.Campaign_Code is not
        /// touched.
        /// </summary>
        public class LeaderBoardNotification : NotificationData
        {
            private LeaderBoardData data;

            /// <summary>
            /// Read-only; the backing field is assigned only inside Parse.
            /// </summary>
            public LeaderBoardData LeaderBoardData
            {
                get { return data; }
            }
            public static LeaderBoardNotification Parse(JSONNode jsonNode)
            {
                LeaderBoardNotification lbnl = null;
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    lbnl = new LeaderBoardNotification();
                    // A missing or empty "data" member is passed through as is, and
                    // LeaderBoardData.Parse's own guard then leaves LeaderBoardData null.
                    lbnl.data = LeaderBoardData.Parse(jsonNode["data"]);
                }
                return lbnl;
            }
        }

        /// <summary>
        /// One leader board row. Every value stays a string except CurrentUser, so ranks and scores
        /// are not converted to numbers here.
        /// </summary>
        public class PlayerRank
        {
            private String imgurl;
            private String name;
            private String rank;
            private String score;
            private String pays;
            private bool currentuser;
            public String ImageUrl
            {
                get { return imgurl; }
                set { imgurl = value; }
            }

            public String Name
            {
                get { return name; }
                set { name = value; }
            }

            public String Rank
            {
                get { return rank; }
                set { rank = value; }
            }

            public String Score
            {
                get { return score; }
                set { score = value; }
            }

            public String Pays
            {
                get { return pays; }
                set { pays = value; }
            }

            public bool CurrentUser
            {
                get { return currentuser; }
                set { currentuser = value; }
            }

            /// <summary>
            /// Returns null for a null or empty node. Unlike the parsers that use a null-or-default
            /// pattern, it reads every key without a presence check, so the values depend on what
            /// the JSON library returns for an absent key.
            /// </summary>
            public static PlayerRank Parse(JSONNode jsonNode)
            {
                PlayerRank pr = null;
                if(jsonNode != null && jsonNode.Count >0)
                {
                    pr = new PlayerRank();
                    pr.ImageUrl = jsonNode["imgurl"].Value;
                    pr.Name = jsonNode["name"].Value;
                    pr.Rank = jsonNode["rank"].Value;
                    pr.Score = jsonNode["score"].Value;
                    pr.Pays = jsonNode["pays"].Value;
                    pr.CurrentUser = jsonNode["currentuser"].AsBool;
                }
                return pr;
            }
        }
        /// <summary>
        /// Leader board header plus its rows. Parse fills it from a "data" object, and the header
        /// values stay strings apart from MiddleIndex.
        /// </summary>
        public class LeaderBoardData
        {
            private String prizepool;
            private String cs;
            private String id;
            private String type;
            private int mlindex;
            private List<PlayerRank> ranks;
            private String tourName;

            public LeaderBoardData() { }
            public String PrizePool
            {
                get { return prizepool; }
                set { prizepool = value; }
            }

            public String CurrencySymbol
            {
                get { return cs; }
                set { cs = value; }
            }

            public String Id
            {
                get { return id; }
                set { id = value; }
            }

            public String Type
            {
                get { return type; }
                set { type = value; }
            }

            public int MiddleIndex
            {
                get { return mlindex; }
                set { mlindex = value; }
            }

            public List<PlayerRank> Ranks
            {
                get { return ranks; }
                set { ranks = value; }
            }

            public string TournamentName
            {
                get { return tourName; }
                set { tourName = value; }
            }

            /// <summary>
            /// Returns null for a null or empty node. Header keys are read without presence checks,
            /// and MiddleIndex is converted to int from "mlindex".
            /// </summary>
            public static LeaderBoardData Parse(JSONNode jsonNode)
            {
                LeaderBoardData leaderboard = null;
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    leaderboard = new LeaderBoardData();
                    leaderboard.TournamentName = jsonNode["tourName"].Value;
                    leaderboard.PrizePool = jsonNode["prizepool"].Value;
                    leaderboard.CurrencySymbol = jsonNode["cs"].Value;
                    leaderboard.Id = jsonNode["id"].Value;
                    leaderboard.Type = jsonNode["type"].Value;
                    leaderboard.MiddleIndex = jsonNode["mlindex"].AsInt;
                    if (jsonNode["ranks"] != null)
                    {
                        JSONArray ranksArray = jsonNode["ranks"].AsArray;
                        // Ranks stays null unless "ranks" is a non-empty array. Every element is
                        // added even when PlayerRank.Parse returns null, so [{}, {"name":"A"}]
                        // gives two entries with the first one null.
                        if (ranksArray != null && ranksArray.Count > 0)
                        {
                            leaderboard.ranks = new List<PlayerRank>();
                            for (int i = 0; i < ranksArray.Count; i++)
                            {
                                leaderboard.ranks.Add(PlayerRank.Parse(ranksArray[i]));
                            }
                        }
                    }
                }
                return leaderboard;
            }
        }

        /// <summary>
        /// The payload is exposed both as the public field data and as the read-only TournamentData
        /// property. Parse does not call ParseNotificationData, so the shared fields stay at their
        /// defaults.
        /// </summary>
        public class TournamentStartNotification : NotificationData
        {
            public GarsaVik.Casino.Slot.TournamentData data;
            public GarsaVik.Casino.Slot.TournamentData TournamentData
            {
                get { return data; }
            }

            public static TournamentStartNotification Parse(JSONNode jsonNode)
            {
                TournamentStartNotification tsn = null;
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    tsn = new TournamentStartNotification();
                    tsn.data = GarsaVik.Casino.Slot.TournamentData.Parse(jsonNode["data"]);
                }
                return tsn;
            }
        }

        /// <summary>
        /// Unlike the other tournament payload, it fills the shared fields first and then three
        /// values of its own: the name, the next start time as a long, and the balance taken from
        /// inside "data".
        /// </summary>
        public class TournamentEndNotification : NotificationData
        {
            public string tourName;
            public long nxtStTime;
            public string balance;
            public static TournamentEndNotification Parse(JSONNode jsonNode)
            {
                TournamentEndNotification ten = null;
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    ten = new TournamentEndNotification();
                    ten.ParseNotificationData(jsonNode);
                    ten.tourName = jsonNode["tourName"].Value;
                    // Int64.Parse throws on an empty or non-numeric value, and nothing in these
                    // parsers catches the exception, so it propagates out of ParseNotification as
                    // well.
                    ten.nxtStTime = Int64.Parse(jsonNode["nxtStTime"].Value);
                    ten.balance = jsonNode["data"]["balance"].Value;
                }
                return ten;
            }
        }

        /// <summary>
        /// Concrete wallet payload: Parse returns null for a null or empty node and otherwise runs
        /// ParseWalletData.
        /// </summary>
        public class WalletNotification : WalletSpinData
        {
			public static WalletNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
					WalletNotification walletNotif = new WalletNotification();
                    walletNotif.ParseWalletData(jsonNode);
                    return walletNotif;
                }
                return null;
            }
        }

		/// <summary>
		/// Concrete sale offer payload: Parse returns null for a null or empty node and otherwise
		/// runs ParseSaleOfferData.
		/// </summary>
		public class SaleOfferNotification : SaleOfferData
		{
			public static SaleOfferNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0)
				{
					SaleOfferNotification saleOfferNotif = new SaleOfferNotification();
					saleOfferNotif.ParseSaleOfferData(jsonNode);
					return saleOfferNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Parsed exactly like LvlUpNotification, LoyaltyNotifications and LvlXPNotification, so
		/// the concrete type is the only thing that records which key it came from.
		/// </summary>
		public class LvlUnlcokNotification : LevelingData
		{
			public static LvlUnlcokNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0)
				{
					LvlUnlcokNotification lvlNotif = new LvlUnlcokNotification();
					lvlNotif.ParseLevelData(jsonNode);
					return lvlNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Level-style payload for "lvlNotif", built through ParseLevelData.
		/// </summary>
		public class LvlUpNotification : LevelingData
        {
            public static LvlUpNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    LvlUpNotification lvlNotif = new LvlUpNotification();
                    lvlNotif.ParseLevelData(jsonNode);
                    return lvlNotif;
                }
                return null;
            }
        }

        /// <summary>
        /// Level-style payload for "lyltNotif", built through ParseLevelData.
        /// </summary>
        public class LoyaltyNotifications : LevelingData
        {
            public static LoyaltyNotifications Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    LoyaltyNotifications lyltNotif = new LoyaltyNotifications();
                    lyltNotif.ParseLevelData(jsonNode);
                    return lyltNotif;
                }
                return null;
            }
        }

		/// <summary>
		/// Level-style payload for "lvlXpNotif", built through ParseLevelData.
		/// </summary>
		public class LvlXPNotification : LevelingData
		{
			public static LvlXPNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0)
				{
					LvlXPNotification lvlNotif = new LvlXPNotification();
					lvlNotif.ParseLevelData(jsonNode);
					return lvlNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Concrete gifting payload: Parse returns null for a null or empty node and otherwise runs
		/// ParseGiftingData.
		/// </summary>
		public class GiftingNotification : GiftingData
		{
			public static GiftingNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0)
				{
					GiftingNotification giftNotif = new GiftingNotification();
					giftNotif.ParseGiftingData(jsonNode);
					return giftNotif;
				}
				return null;
			}
		}

        /// <summary>
        /// Plain payload type: fields come only from ParseNotificationData.
        /// </summary>
        public class PasswordRecovaryNotification : NotificationData
        {
            public static PasswordRecovaryNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    PasswordRecovaryNotification passRecNotif = new PasswordRecovaryNotification();
                    passRecNotif.ParseNotificationData(jsonNode);
                    return passRecNotif;
                }
                return null;
            }
        }
        /// <summary>
        /// Plain payload type: fields come only from ParseNotificationData.
        /// </summary>
        public class InviteNotification : NotificationData
        {
            public static InviteNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    InviteNotification inviteNotif = new InviteNotification();
                    inviteNotif.ParseNotificationData(jsonNode);
                    return inviteNotif;
                }
                return null;
            }
        }

		/// <summary>
		/// Plain payload type: fields come only from ParseNotificationData.
		/// </summary>
		public class MoreCoinsNotification : NotificationData
		{
			public static MoreCoinsNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0) 
				{
					MoreCoinsNotification moreCoinsNotif = new MoreCoinsNotification();
					moreCoinsNotif.ParseNotificationData(jsonNode);
					return moreCoinsNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Plain payload type: fields come only from ParseNotificationData.
		/// </summary>
		public class OnRollNotification : NotificationData
		{
			public static OnRollNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0) 
				{
					OnRollNotification onRollNotif = new OnRollNotification();
					onRollNotif.ParseNotificationData(jsonNode);
					return onRollNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Plain payload type: fields come only from ParseNotificationData.
		/// </summary>
		public class LowCoinsNotification : NotificationData
		{
			public static LowCoinsNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0) 
				{
					LowCoinsNotification lowCoinsNotif = new LowCoinsNotification();
					lowCoinsNotif.ParseNotificationData(jsonNode);
					return lowCoinsNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Plain payload type: fields come only from ParseNotificationData.
		/// </summary>
		public class ProtipNotification : NotificationData
		{
			public static ProtipNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0) 
				{
					ProtipNotification protipNotif = new ProtipNotification();
					protipNotif.ParseNotificationData(jsonNode);
					return protipNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Plain payload type built for "hpyHoursUlckGameNotif": fields come only from
		/// ParseNotificationData.
		/// </summary>
		public class HappyHoursNotification : NotificationData
		{
			public static HappyHoursNotification Parse(JSONNode jsonNode)
			{
				if (jsonNode != null && jsonNode.Count > 0) 
				{
					HappyHoursNotification happyHourNotif = new HappyHoursNotification();
					happyHourNotif.ParseNotificationData(jsonNode);
					return happyHourNotif;
				}
				return null;
			}
		}

		/// <summary>
		/// Adds payment details read from the node's "data" block. All four added properties are
		/// read-only, so only Parse can set them.
		/// </summary>
		public class SpecialOfferNotification : NotificationData
		{
			private GarsaVik.Payment.Currency currency;
			private List<GarsaVik.Payment.ProductInfo> productList;
			private String offer;
			private String chipValue;
			public GarsaVik.Payment.Currency CurrencyInfo
			{
				get { return currency; }
			}

			public List<GarsaVik.Payment.ProductInfo> ProductList
			{
				get { return productList; }
			}

			public String Offer
			{
				get { return offer; }
			}

			public String ChipValue
			{
				get { return chipValue; }
			}

			/// <summary>
			/// Always creates an instance before reading anything. ParseNotificationData applies
			/// its own null-or-empty guard, and everything else is read from the "data" member.
			/// </summary>
			public static SpecialOfferNotification Parse(JSONNode jsonNode)
			{
				SpecialOfferNotification specialOfferNotif = null;
				 {
				specialOfferNotif = new SpecialOfferNotification();
					specialOfferNotif.ParseNotificationData(jsonNode);
					JSONNode data = jsonNode ["data"];
					// CurrencyInfo stays null when "currency" is absent.
					specialOfferNotif.currency = data ["currency"] != null ? GarsaVik.Payment.Currency.Parse (data ["currency"]) : null;
					if (data ["productPackage"] != null)
					{
						JSONArray productPackageArray = data ["productPackage"].AsArray;
						if (productPackageArray.Count > 0)
						{
							List<GarsaVik.Payment.ProductInfo>  productList = new List<GarsaVik.Payment.ProductInfo> ();
							foreach (var value in productPackageArray)
							{
								// Each array element is turned back into JSON text with ToString
								// and handed to ProductInfo.Parse, which takes a string. Elements
								// for which it returns null are dropped.
								GarsaVik.Payment.ProductInfo productInfo = GarsaVik.Payment.ProductInfo.Parse (value.ToString ());
								if (productInfo != null)
									productList.Add (productInfo);
							}
							// ProductList is left null rather than empty when nothing parsed. If
							// both elements of a two-element array give null, ProductList stays
							// null.
							if(productList.Count >0)
								specialOfferNotif.productList = productList;
						}
					}
					// Offer and ChipValue stay null when "offer" and "offerChipValue" are absent.
					specialOfferNotif.offer = data ["offer"] != null ? data ["offer"].Value : null;
					specialOfferNotif.chipValue = data ["offerChipValue"] != null ? data ["offerChipValue"].Value : null;
				}
				return specialOfferNotif;
			}
		}

        public class FBLikeUsNotification : NotificationData
        {
            public static FBLikeUsNotification Parse(JSONNode jsonNode)
            {
                if (jsonNode != null && jsonNode.Count > 0)
                {
                    FBLikeUsNotification fbLikeNotification = new FBLikeUsNotification();
                    fbLikeNotification.ParseNotificationData(jsonNode);
                    return fbLikeNotification;
                }
                return null;
            }
        }
        #endregion
        #region Public Nested Classes
        /// <summary>
        /// One action attached to a Container, parsed from an element of the container's "act"
        /// array and carried out through StartAction.
        /// </summary>
        public class Action
        {
            private string type;
            private string text;
            private string cmd;
            private object content;
            private string btnUrl;
            private NotificationButtonType btnID;
            /// <summary>
            /// Returns null only for a null node. Text and the button URL default to null, while
            /// Type and Command default to string.Empty. A parsed action therefore always has a
            /// non-null Command for StartAction to log.
            /// </summary>
            public static Action ParseAction(JSONNode jsonNode)
            {
                if (jsonNode != null)
                {
                    Action act = new Action();
                    act.Text = jsonNode["txt"] != null ? jsonNode["txt"].Value : null;
                    act.Type = jsonNode["typ"] != null ? jsonNode["typ"].Value : string.Empty;
                    act.Command = jsonNode["cmd"] != null ? jsonNode["cmd"].Value : string.Empty;
                    act.btnUrl = jsonNode["burl"] != null ? jsonNode["burl"].Value : null;
                    // A missing "bid" maps to NotificationButtonType.None; any integer present is
                    // cast unchecked.
                    act.btnID = jsonNode["bid"] != null ? (NotificationButtonType)jsonNode["bid"].AsInt : NotificationButtonType.None;
                    // Content keeps the raw "acont" JSON node unparsed, so whoever reads Content
                    // must interpret that node.
                    act.Content = jsonNode["acont"] != null ? jsonNode["acont"] : null;
                    return act;
                }
                return null;
            }
            public Action()
            {
            }
            public String Type
            {
                get { return type; }
                set { type = value; }
            }

            public String Text
            {
                get { return text; }
                set { text = value; }
            }

            public String Command
            {
                get { return cmd; }
                set { cmd = value; }
            }

            public object Content
            {
                get { return content; }
                set { content = value; }
            }
            /// <summary>
            /// Logs the command and returns whatever
            /// NotificationManager.Instance.OnStartActionClickOnNotification returns for this
            /// action. An Action built with new Action() and no Command assigned has a null
            /// Command, and the log call would then throw NullReferenceException.
            /// </summary>
            public bool StartAction()
            {
                JalvabexUtils.Log("Btn Action on Notification : "+this.Command.ToString(),300);
                return NotificationManager.Instance.OnStartActionClickOnNotification(this);
            }
            
        }
        /// <summary>
        /// String codes grouped under names. They are const, so assemblies that reference them copy
        /// the values at compile time and must be rebuilt after a value changes.
        /// </summary>
        public class Keys
        {
            public const String None = "";
            public const String Marketing = "MAR";
            public const String Achivements = "ACHV";
            public const String Promotion = "PROMO";
            public const String Alert = "ALERT";
            public const String GameRejoin = "GRJ";
            public const String GameJoin = "GMJ";
            public const String SideBetInvite = "SBI";
            public const String InstallApp = "INS";
            public const String PromoCode = "PROMOCODE";
            public const String PasswordForgot = "FPW";
            public const String GameResult = "GMR";
            public const String LevelUp = "LVL";
			public const String Unlock = "UNLOCK";
			public const String LevelXP = "LVLXP";
            public const String VipLevel = "LYLT";
			public const String GuestConversion = "GUSTCON";
			public const String MoreCoins = "MORECOINS";
			public const String OnRoll = "ONROLL";
			public const String LowCoins = "LOWCOINS";
			public const String Protip = "PROTIP";
			public const String HappyHours = "HAPPYHOURS";
			public const String SpecialOffer = "SPLOFFER";
			public const String TournamentEnd = "TOURNEND";
            public const String FBLIKEUS = "FBLIKE";
        }
        public class ActionButtonType
        {
            public const string None = "";
            public const string Facebook = "FB";
            public const string GooglePlus = "GP";
            public const string Twitter = "TW";
            public const string Image = "IMG";
            public const string Close = "CLOSE";
            public const string Button = "BTN";
            public const string GarsaVik = "GARSAVIK";
        }
        public class ActionButtonCommand
        {
            public const string None = "";
            public const string LoadView = "LOAD_VIEW";
            public const string LoadURI = "LOAD_URL";
            public const string Close = "CLOSE";
        }
        [Serializable]
        public class NotificationViewType {
            public const string None = "";
            public const string Type1 = "T1";
			public const string Type2 = "T2";
			public const string Type3 = "T3";
		}
        /// <summary>
        /// One display block inside a payload: a heading, a message, a duration, image strings and
        /// actions. It is filled only by ParseContainer and the Add methods.
        /// </summary>
        public class Container
        {
            private string head;
            private string msg;
            private float dur;
            private List<string> imgs;
            private List<Action> acts;

            /// <summary>
            /// Returns null only for a null node. Any other node yields a Container, even when
            /// every key is missing, with null text and a Duration of 0.
            /// </summary>
            public static Container ParseContainer(JSONNode jsonNode)
            {
                if (jsonNode != null)
                {
                    Container cont = new Container();
                    cont.Head = jsonNode["head"] != null ? jsonNode["head"].Value : null;
                    cont.Message = jsonNode["msg"] != null ? jsonNode["msg"].Value : null;
                    cont.Duration = jsonNode["dur"] != null ? jsonNode["dur"].AsFloat : 0;
                    if (jsonNode["img"] != null)
                    {
                        JSONArray itemList = jsonNode["img"].AsArray;
                        if (itemList != null && itemList.Count > 0)
                        {
                            foreach (JSONNode item in itemList)
                            {
                                // Entries whose string value is empty are skipped. The node is
                                // converted to a string when passed to AddImage.
                                if (item != null && item.Value.Length > 0)
                                {
                                    cont.AddImage(item);
                                }
                            }
                        }
                    }
                    if (jsonNode["act"] != null)
                    {
                        JSONArray actionJsonArray = jsonNode["act"].AsArray;
                        if (actionJsonArray != null && actionJsonArray.Count > 0)
                        {
                            // Each non-null element of "act" becomes an Action in order. Actions
                            // stays null when none is added.
                            foreach (JSONNode child in actionJsonArray)
                            {
                                if (child != null)
                                {
                                    Action act = Action.ParseAction(child);
                                    if (act != null)
                                        cont.AddActions(act);
                                }
                            }
                        }
                    }
                    return cont;
                }
                return null;
            }

            public string Head
            {
                get { return head; }
                set { head = value; }
            }
            public string Message
            {
                get { return msg; }
                set { msg = value; }
            }
            public float Duration
            {
                get { return dur; }
                set { dur = value; }
            }
            public List<String> Images
            {
                get { return imgs; }
                set { imgs = value; }
            }

			/// <summary>
			/// Creates the list on first use, so Images is null until the first add. Returns false
			/// only for a null argument.
			/// </summary>
			public bool AddImage(String val)
            {
				if(val == null )return false;
				if(imgs == null)
					imgs = new List<String>();
				
				imgs.Add(val);
				return true;
            }

            public List<Action> Actions
            {
                get { return acts; }
                set { acts = value; }
            }

            /// <summary>
            /// Same lazy creation as AddImage: Actions is null until the first successful add.
            /// </summary>
            public bool AddActions(Action val)
            {
				if(val == null )return false;
				if(acts == null)
					acts = new List<Action>();
				
				acts.Add(val);
				return true;
            }
			/// <summary>
			/// Images and Actions print through List's own ToString, which gives the list type
			/// rather than its items.
			/// </summary>
			public override string ToString ()
			{
				return string.Format ("[Container: Head={0}, Message={1}, Duration={2}, Images={3}, Actions={4}]", Head, Message, Duration, Images, Actions);
			}
        }

		/// <summary>
		/// Values from a level-style payload's "data" block. Every one stays a string, so points
		/// and balances need converting by the caller.
		/// </summary>
		public class LevelUpData
        {
            private string lvl;
            private string lvld;
            private string lvlp;
            private string stpt;
            private string endpt;
            private string xp;
            private string balance;
            private string loyltPt;
            private string loyltyimg;

            public string Level
            {
                get { return lvl; }
                set { lvl = value; }
            }
            public string LevelDescription
            {
                get { return lvld; }
                set { lvld = value; }
            }
            public string LevelPoints
            {
                get { return lvlp; }
                set { lvlp = value; }
            }
            public string StartPoints
            {
                get { return stpt; }
                set { stpt = value; }
            }
            public string EndPoints
            {
                get { return endpt; }
                set { endpt = value; }
            }
            public string ExpPoints
            {
                get { return xp; }
                set { xp = value; }
            }
            public string ChipBalance
            {
                get { return balance; }
                set { balance = value; }
            }
            public string LoyaltyTier
            {
                get { return loyltPt; }
                set { loyltPt = value; }
            }
            public string LoyaltyImg
            {
                get { return loyltyimg; }
                set { loyltyimg = value; }
            }

            /// <summary>
            /// Returns null only for a null node. Each absent key leaves its property null;
            /// LoyaltyTier comes from "lylt" and LoyaltyImg from "img".
            /// </summary>
            public static LevelUpData Parse(JSONNode data)
            {
                if (data != null)
                {
                    LevelUpData levelData = new LevelUpData();
                    levelData.Level = data["lvl"] != null ? data["lvl"].Value : null;
                    levelData.LevelDescription = data["lvld"] != null ? data["lvld"].Value : null;
                    levelData.LevelPoints = data["lvlp"] != null ? data["lvlp"].Value : null;
                    levelData.StartPoints = data["stpt"] != null ? data["stpt"].Value : null;
                    levelData.EndPoints = data["endpt"] != null ? data["endpt"].Value : null;
                    levelData.ExpPoints = data["xp"] != null ? data["xp"].Value : null;
                    levelData.ChipBalance = data["balance"] != null ? data["balance"].Value : null;
                    levelData.LoyaltyTier = data["lylt"] != null ? data["lylt"].Value : null;
                    levelData.LoyaltyImg = data["img"] != null ? data["img"].Value : null;
                    return levelData;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the single "balance" string from a wallet payload's "data" block; Parse returns
        /// null only for a null node.
        /// </summary>
        public class WalletSpinUpdateData
        {
            private string bal;

            public string Balance
            {
                get { return bal; }
                set { bal = value; }
            }

			public static WalletSpinUpdateData Parse(JSONNode data)
            {
                if (data != null)
                {
					WalletSpinUpdateData walletData = new WalletSpinUpdateData();
                    walletData.Balance = data["balance"] != null ? data["balance"].Value : null;
                    return walletData;
                }
                return null;
            }
        }

		/// <summary>
		/// Holds one string from a sale offer's "data" block.
		/// </summary>
		public class SaleOfferUpdateData
		{
			private string offer;

			public string Offer
			{
				get { return offer; }
				set { offer = value; }
			}

			public static SaleOfferUpdateData Parse(JSONNode data)
			{
				if (data != null)
				{
					SaleOfferUpdateData offerData = new SaleOfferUpdateData();
                    // The Offer property is filled from the "display" key, not from an "offer"
                    // key.
                    offerData.Offer = data["display"] != null ? data["display"].Value : null;
					return offerData;
				}
				return null;
			}
		}

		/// <summary>
		/// Holds the "giftCount" value as a string; Parse returns null only for a null node and
		/// leaves GiftCount null when the key is absent.
		/// </summary>
		public class GiftingPropertiesData
		{
			private string giftCount;

			public string GiftCount
			{
				get { return giftCount; }
				set { giftCount = value; }
			}

			public static GiftingPropertiesData Parse(JSONNode data)
			{
				if (data != null)
				{
					GiftingPropertiesData giftingData = new GiftingPropertiesData();
					giftingData.GiftCount = data["giftCount"] != null ? data["giftCount"].Value : null;
					return giftingData;
				}
				return null;
			}
		}

		public class NotificationConstants
        {
            public const String INSTANCE_NAME = "NotificationManager";
            public const String OBJECT_NAME = "Notification";

        }
        public class Resources
        {
			public const string AchivementsPopUp = "AchivementsPopUp";
			public const string MarketingPopUp = "MarketingPopUp";
			/// <summary>
			/// Has the same value as MarketingPopUp, so both names refer to one resource.
			/// </summary>
			public const string NotificationPoppType1 = "MarketingPopUp";
			public const string NotificationPoppType2 = "InApp_Notification_PopUp_Custom_B";
			public const string NotificationPoppType3 = "InApp_Notification_PopUp_Predefined_A";
			public const string NotificationPopUpCustomA = "InApp_Notification_PopUp_Custom_A";
			public const string GuestConversionPopUp = "EVS_PopUp_GuestConversion";
			public const string GiftPopUp = "EVS_PopUp_Gifts";
            /// <summary>
            /// Takes its value from LobbySceneHandler's constant, so that constant decides this
            /// resource path.
            /// </summary>
            public const string TournamentResult = LobbySceneHandler.TOURNAMENT_RESULT_PATH;
        }

        #endregion
    }
}
