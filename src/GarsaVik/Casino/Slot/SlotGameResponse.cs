using UnityEngine;
using System.Collections.Generic;

namespace GarsaVik.Casino.Slot
{
    /// <summary>
    /// Lobby data: the list of slot games and the player's chip balance.
    /// </summary>
    public class CasinoLobbyResponse
    {
        private double mChipBalance;

        public List<SlotGame> SltGames
        {
            get
            {
                return slotGames;
            }
            set
            {
                slotGames = value;
            }
        }

        public double ChipBalance
        {
            get
            {
                return mChipBalance;
            }
        }

        /// <summary>
        /// Stays null when the JSON has no "slotGames" array or the array is empty.
        /// </summary>
        List<SlotGame> slotGames;

        /// <summary>
        /// Returns null for null, blank or empty-object input. Otherwise it returns a response
        /// whose fields are set only for the keys present.
        /// </summary>
        public static CasinoLobbyResponse Parse(string jsonData)
        {
            CasinoLobbyResponse response = null;

            if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
            {
                return response;
            }

            var jsonObject = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                response = new CasinoLobbyResponse();

                // Response object
                if (jsonObject["slotGames"] != null)
                {
                    var slotGamesarray = jsonObject["slotGames"].AsArray;
                    if (slotGamesarray != null && slotGamesarray.Count > 0)
                    {
                        for (int iVar = 0; iVar < slotGamesarray.Count; iVar++)
                        {
                            // The list is recreated on every outer pass, so it ends with exactly
                            // one entry per array element, in array order.
                            response.SltGames = new List<SlotGame>();
                            foreach (var item in slotGamesarray)
                            {
                                // Each element is reparsed from its JSON text. A null result from
                                // SlotGame.Parse is still added to the list.
                                SlotGame slotgame = SlotGame.Parse(item.ToString());
                                response.SltGames.Add(slotgame);
                            }
                        }
                    }
                }

                // parsing chip balance amount from the json response.
                if (jsonObject["chipBal"] != null)
                {
                    response.mChipBalance = jsonObject["chipBal"].AsDouble;
                    // Side effect: the parsed balance is also written to the global
                    // UserProperty.ChipBalance.
                    UserProperty.ChipBalance = response.mChipBalance;
                }

            }

            return response;
        }
    }
    /// <summary>
    /// Object that handles the information for a single slot.
    /// </summary>
    public class SlotGame
    {
        string gameName;
        string gameId;
        int reels;
        int rows;
        int themeId;
        int paylines;
        int noOfSym;
        float bal;
        string desc;
        string htmlUrl;
        GarsaVik.Casino.Common.SlotGameType type;

        /// <summary>
        /// Gets or sets the name of the game.
        /// </summary>
        /// <value>The name of the game.</value>
        public string GameName
        {
            get
            {
                return gameName;
            }
            set
            {
                gameName = value;
            }
        }


        /// <summary>
        /// Gets or sets the game identifier.
        /// </summary>
        /// <value>The game identifier.</value>
        public string GameId
        {
            get
            {
                return gameId;
            }
            set
            {
                gameId = value;
            }
        }

        /// <summary>
        /// Gets or sets the reels count.
        /// </summary>
        /// <value>The reels count.</value>
        public int ReelsCount
        {
            get
            {
                return reels;
            }
            set
            {
                reels = value;
            }
        }

        /// <summary>
        /// Gets or sets the row count.
        /// </summary>
        /// <value>The row count.</value>
        public int RowCount
        {
            get
            {
                return rows;
            }
            set
            {
                rows = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme identifier.
        /// </summary>
        /// <value>The theme identifier.</value>
        public int ThemeId
        {
            get
            {
                return themeId;
            }
            set
            {
                themeId = value;
            }
        }

        /// <summary>
        /// Gets or sets the pay line count.
        /// </summary>
        /// <value>The pay line count.</value>
        public int PayLineCount
        {
            get
            {
                return paylines;
            }
            set
            {
                paylines = value;
            }
        }

        /// <summary>
        /// Gets or sets the symbol count.
        /// </summary>
        /// <value>The symbol count.</value>
        public int SymbolCount
        {
            get
            {
                return noOfSym;
            }
            set
            {
                noOfSym = value;
            }
        }

        /// <summary>
        /// Gets or sets the chip balance.
        /// </summary>
        /// <value>The chip balance.</value>
        public float ChipBalance
        {
            get
            {
                return bal;
            }
            set
            {
                bal = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return desc;
            }
            set
            {
                desc = value;
            }
        }

        /// <summary>
        /// Gets the HTML URL.
        /// </summary>
        /// <value>The HTML URL.</value>
        public string HtmlUrl
        {
            get
            {
                return htmlUrl;
            }
        }

        /// <summary>
        /// Gets the type of the slot game .
        /// this would be either HTML or Local dll
        /// . 
        /// </summary>
        /// <value>The type of the slot game.</value>
        public GarsaVik.Casino.Common.SlotGameType SlotGameType
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// Parse the specified jsondata to an object
        /// </summary>
        /// <param name="jsondata">Jsondata.</param>
        public static SlotGame Parse(string jsondata)
        {
            SlotGame slotgame = null;
            if (jsondata == null || string.IsNullOrEmpty(jsondata.Trim()))
            {
                return slotgame;
            }

            var jsonObject = SimpleJSON.JSONNode.Parse(jsondata);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                slotgame = new SlotGame();
                slotgame.GameName = jsonObject["gameName"].Value;
                slotgame.GameId = jsonObject["gameId"].Value;
                slotgame.ReelsCount = jsonObject["reels"].AsInt;
                slotgame.RowCount = jsonObject["rows"].AsInt;
                slotgame.ThemeId = jsonObject["themeId"].AsInt;
                slotgame.PayLineCount = jsonObject["paylines"].AsInt;
                slotgame.SymbolCount = jsonObject["noOfSym"].AsInt;
                slotgame.ChipBalance = jsonObject["bal"].AsFloat;
                slotgame.Description = jsonObject["desc"].Value;
                slotgame.htmlUrl = jsonObject["htmlUrl"].Value;
                if (jsonObject["gameType"].Value.Equals("WEB"))
                {
                    slotgame.type = GarsaVik.Casino.Common.SlotGameType.Web;
                }
                else if (jsonObject["gameType"].Value.Equals("STA"))
                {
                    slotgame.type = GarsaVik.Casino.Common.SlotGameType.StandAlone;
                }
            }

            return slotgame;
        }
    }

    /// <summary>
    /// Object that handles the information for identifying the win paylines info
    /// </summary>
    [System.Serializable]
    public class PayLine
    {
        // Current row
        public int row;
        // Current reel
        public int reel;

        /// <summary>
        /// Gets or sets the row.
        /// </summary>
        /// <value>The current row.</value>
        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }

        /// <summary>
        /// Gets or sets the reel.
        /// </summary>
        /// <value>The current reel.</value>
        public int Reel
        {
            get
            {
                return reel;
            }
            set
            {
                reel = value;
            }
        }

        /// <summary>
        /// Parse the specified jsonData to an object
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public static PayLine Parse(string jsonData)
        {
            PayLine info = null;
            if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
            {
                return info;
            }

            var jsonObject = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                info = new PayLine();
                info.Row = jsonObject["row"].AsInt;
                info.Reel = jsonObject["col"].AsInt;
            }

            return info;
        }
    }


    /// <summary>
    /// Object that handles the spin result of a single payline
    /// </summary>
    public class PayLineInfo
    {
        // ID of a particular payline
        private int plId;
        // Amount used for spinning the game at the moment
        private double betAmt;
        // Total Amount used for spinning the game at the moment
        private double totAmt;
        // win amount
        private double winAmt;
        // name of win row.
        private string winName;

        // List of the payline details
        private List<PayLine> payLineList;
        // the highlight
        private string hl;

        /// <summary>
        /// Initializes a new instance of the <see cref="PayLineInfo"/> class.
        /// </summary>
        public PayLineInfo()
        {

        }

        /// <summary>
        /// Gets or sets the payline identifier.
        /// </summary>
        /// <value>The pay line identifier.</value>
        public int PayLineID
        {
            get
            {
                return plId;
            }
            set
            {
                plId = value;
            }
        }

        /// <summary>
        /// Gets or sets the bet amount.
        /// </summary>
        /// <value>The amount used for spinning.</value>
        public double BetAmt
        {
            get
            {
                return betAmt;
            }
            set
            {
                betAmt = value;
            }
        }

        /// <summary>
        /// Gets or sets the total amount.
        /// 
        /// Amount used for spinning the slot game at the moment.
        /// </summary>
        /// <value>The amount used for spinning.</value>
        public double TotalAmt
        {
            get
            {
                return totAmt;
            }
            set
            {
                totAmt = value;
            }
        }

        /// <summary>
        /// Gets or sets the pay lines list.
        /// This helps us in identifying the position 
        /// of odd symbols
        /// </summary>
        /// <value>The pay line list.</value>
        public List<PayLine> PayLineList
        {
            get
            {
                return payLineList;
            }
            set
            {
                payLineList = value;
            }
        }

        /// <summary>
        /// Gets or sets the highlight.
        /// </summary>
        /// <value>The highlight.</value>
        public string Highlight
        {
            get
            {
                return hl;
            }
            set
            {
                hl = value;
            }
        }

        /// <summary>
        /// Parse the specified jsonData.
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public static PayLineInfo Parse(string jsonData)
        {
            PayLineInfo info = null;
            if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
            {
                return info;
            }

            var jsonObject = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                info = new PayLineInfo();

                info.PayLineID = jsonObject["plId"].AsInt;
                info.BetAmt = jsonObject["betAmt"].AsDouble;
                info.TotalAmt = jsonObject["totAmt"].AsDouble;

                if (jsonObject["payline"] != null)
                {
                    var playlineArray = jsonObject["payline"].AsArray;
                    if (playlineArray != null && playlineArray.Count > 0)
                    {
                        // Stays null when "payline" is missing or empty. Elements that fail to
                        // parse are added as null.
                        info.PayLineList = new List<PayLine>();
                        foreach (var item in playlineArray)
                        {
                            info.PayLineList.Add(PayLine.Parse(item.ToString()));
                        }
                    }
                }

                // An empty highlight is skipped, so Highlight stays null rather than empty.
                if (jsonObject["highlight"] != null && jsonObject["highlight"].Value.Length > 0)
                {
                    info.Highlight = jsonObject["highlight"].Value;
                }
            }

            return info;

        }
    }

    /// <summary>
    /// Object that handles the payline container 
    /// containig all the paylines available
    /// in the game
    /// </summary>
    public class PayLineContainer
    {
        private string plgrpid;

        private string paystg;

        // List of paylines available for the game
        private List<PayLineInfo> payLineInfo;

        public PayLineContainer()
        {

        }

        /// <summary>
        /// Gets or sets the plgrpid.
        /// </summary>
        /// <value>The plgrpid.</value>
        public string PlgrpId
        {
            get
            {
                return plgrpid;
            }
            set
            {
                plgrpid = value;
            }
        }

        /// <summary>
        /// Gets or sets the pay stg.
        /// </summary>
        /// <value>The pay stg.</value>
        public string PayStg
        {
            get
            {
                return paystg;
            }
            set
            {
                paystg = value;
            }
        }

        /// <summary>
        /// Gets or sets the pay lines info.
        /// Containing the modal objects listing the paylines
        /// and information .
        /// </summary>
        /// <value>The pay lines info.</value>
        public List<PayLineInfo> PayLinesInfo
        {
            get
            {
                return payLineInfo;
            }
            set
            {
                payLineInfo = value;
            }
        }

        /// <summary>
        /// Parse the specified jsonData.
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public static PayLineContainer Parse(string jsonData)
        {
            PayLineContainer info = null;
            if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
            {
                return info;
            }

            var jsonObject = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                info = new PayLineContainer();
                info.PayStg = jsonObject["paystg"].Value;
                info.PlgrpId = jsonObject["plgrpid"].Value;
                // The Count check skips an empty or missing "pl" before the array conversion is
                // tried.
                if (jsonObject["pl"] != null && jsonObject["pl"].Count > 0)
                {
                    var pllist = jsonObject["pl"].AsArray;
                    if (pllist != null && pllist.Count > 0)
                    {
                        info.payLineInfo = new List<PayLineInfo>();
                        foreach (var item in pllist)
                        {
                            info.payLineInfo.Add(PayLineInfo.Parse(item.ToString()));
                        }
                    }
                }
            }

            return info;

        }
    }

    /// <summary>
    /// Object that handles the reel information
    /// </summary>
    public class ReelInfo
    {
        // id of the reel
        private string reelId;
        // number of rows in a reel
        private int rows;
        // List of symbol modal objects list
        private List<Symbol> reelSymbols;
        // List of symbol strings
        private List<string> reelsymbolStrings;
        // middle index to show in the paylines
        private int middleIndex;
        // sid to identify the reel image to show
        private string sid;
        // true if the reel is of type anticipate
        private bool anti;

        public ReelInfo()
        {

        }

        /// <summary>
        /// Gets or sets the reel identifier.
        /// </summary>
        /// <value>The reel identifier.</value>
        public string ReelId
        {
            get
            {
                return reelId;
            }
            set
            {
                reelId = value;
            }
        }

        /// <summary>
        ///  Gets or sets the rows.
        /// </summary>
        /// <value>The rows.</value>
        public int Rows
        {
            get
            {
                return rows;
            }
            set
            {
                rows = value;
            }
        }

        /// <summary>
        /// Gets or sets the middle index for showing the overlay.
        /// </summary>
        /// <value>The middle index.</value>
        public int MiddleIndex
        {
            get
            {
                return middleIndex;
            }
            set
            {
                middleIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the reel symbols.
        /// </summary>
        /// <value>The reel symbols.</value>
        public List<Symbol> ReelSymbols
        {
            get
            {
                return reelSymbols;
            }
            set
            {
                reelSymbols = value;
            }
        }

        /// <summary>
        /// Gets or sets the reel symbol strings..
        /// </summary>
        /// <value>The reel symbol strings.</value>
        public List<string> ReelSymbolStrings
        {
            get
            {
                return reelsymbolStrings;
            }
            set
            {
                reelsymbolStrings = value;
            }
        }

        /// <summary>
        /// Gets or sets the symbol identifier.
        /// </summary>
        /// <value>The symbol identifier.</value>
        public string SymbolId
        {
            get
            {
                return sid;
            }
            set
            {
                sid = value;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether this <see cref="ReelInfo"/> is anticipate.
        /// </summary>
        /// <value><c>true</c> if anticipate; otherwise, <c>false</c>.</value>
        public bool Anticipate
        {
            get
            {
                return anti;
            }
            set
            {
                anti = value;
            }
        }

        /// <summary>
        /// Parse the specified jsondata.
        /// </summary>
        /// <param name="jsondata">Jsondata.</param>
        public static ReelInfo Parse(string jsondata)
        {
            ReelInfo rlInfo = null;

            if (jsondata == null || string.IsNullOrEmpty(jsondata.Trim()))
            {
                return rlInfo;
            }

            var jsonObject = SimpleJSON.JSONNode.Parse(jsondata);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                rlInfo = new ReelInfo();

                rlInfo.ReelId = jsonObject["id"].Value;
                rlInfo.Rows = jsonObject["rows"].AsInt;
                // The middle index comes from the JSON key "miindex".
                rlInfo.MiddleIndex = jsonObject["miindex"].AsInt;
                rlInfo.Anticipate = jsonObject["anti"].AsBool;

                // parsing the symbols
                if (jsonObject["symbols"] != null)
                {
                    var symbolArray = jsonObject["symbols"].AsArray;
                    if (symbolArray != null && symbolArray.Count > 0)
                    {
                        // Stays null when "symbols" is missing or empty. The order matches the
                        // JSON array.
                        rlInfo.ReelSymbolStrings = new List<string>();
                        foreach (SimpleJSON.JSONNode item in symbolArray)
                        {
                            rlInfo.ReelSymbolStrings.Add(item.Value);
                        }
                    }

                }

            }

            return rlInfo;
        }
    }

    /// <summary>
    /// Object that handles the symbol information
    /// </summary>
    [System.Serializable]
    public class Symbol
    {
        public string symbolId;

        public string symbolName;

        public int height;

        /// <summary>
        /// Gets or sets the symbol identifier.
        /// </summary>
        /// <value>The symbol identifier.</value>
        public string SymbolId
        {
            get
            {
                return symbolId;
            }
            set
            {
                symbolId = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the symbol.
        /// </summary>
        /// <value>The name of the symbol.</value>
        public string SymbolName
        {
            get
            {
                return symbolName;
            }
            set
            {
                symbolName = value;
            }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Parse the specified jsondata to an object.
        /// </summary>
        /// <param name="jsondata">Jsondata.</param>
        public static Symbol Parse(string jsondata)
        {
            Symbol symbol = null;
            if (jsondata == null || string.IsNullOrEmpty(jsondata.Trim()))
            {
                return symbol;
            }

            var jsonObject = SimpleJSON.JSONNode.Parse(jsondata);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                symbol = new Symbol();
                symbol.SymbolId = jsonObject["id"].Value;
                symbol.SymbolName = jsonObject["name"].Value;
                // Height keeps its default of 0 when the key is absent.
                if (jsonObject["height"] != null)
                {
                    symbol.height = jsonObject["height"].AsInt;
                }
            }

            return symbol;
        }
    }

    /// <summary>
    /// SlotGameTournament response modal.
    /// </summary>
    public class TournamentData
    {
        private string tourName;
        private double tourDur;
        private string msg;
        private double tourIntDur;
        private double remainDur;
        private bool tourActvStatus;

        /// <summary>
        /// Gets or sets the name of the tournament.
        /// </summary>
        /// <value>The name of the tournament.</value>
        public string TournamentName
        {
            get
            {
                return tourName;
            }
            set
            {
                tourName = value;
            }
        }

        /// <summary>
        /// Gets or sets the tournament duration.
        /// </summary>
        /// <value>The tournament duration.</value>
        public double TournamentDuration
        {
            get
            {
                return tourDur;
            }
            set
            {
                tourDur = value;
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }

        /// <summary>
        /// Gets or sets the pause duration between tournaments.
        /// </summary>
        /// <value>The pause duration between tournaments.</value>
        public double PauseDurationBetweenTournaments
        {
            get
            {
                return tourIntDur;
            }
            set
            {
                tourIntDur = value;
            }
        }

        /// <summary>
        /// Gets or sets the remaining duration.
        /// </summary>
        /// <value>The remaining duration.</value>
        public double RemainingDuration
        {
            get
            {
                return remainDur;
            }
            set
            {
                remainDur = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active tournament.
        /// </summary>
        /// <value><c>true</c> if this instance is active tournament; otherwise, <c>false</c>.</value>
        public bool IsActiveTournament
        {
            get
            {
                return tourActvStatus;
            }
            set
            {
                tourActvStatus = value;
            }
        }

        /// <summary>
        /// Parse the specified jsonData.
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public static TournamentData Parse(SimpleJSON.JSONNode jsonData)
        {
            TournamentData info = null;

            if (jsonData != null && jsonData.Count > 0)
            {
                info = new TournamentData();
                if (jsonData["tourName"] != null)
                {
                    info.tourName = jsonData["tourName"].Value;
                }

                if (jsonData["tourDur"] != null)
                {
                    info.tourDur = jsonData["tourDur"].AsDouble;
                }
                if (jsonData["msg"] != null)
                {
                    info.Message = jsonData["msg"].Value;
                }
                if (jsonData["tourIntDur"] != null)
                {
                    info.PauseDurationBetweenTournaments = jsonData["tourIntDur"].AsDouble;
                }
                if (jsonData["remainDur"] != null)
                {
                    info.RemainingDuration = jsonData["remainDur"].AsDouble;
                }
                if (jsonData["tourActvStatus"] != null)
                {
                    info.IsActiveTournament = jsonData["tourActvStatus"].AsBool;
                }
            }

            return info;
        }
    }

    /// <summary>
    /// Game setup data: the top-level game URL, balance and tournament, plus the "sl" block holding
    /// game details, the UI lists, reels and payline groups.
    /// </summary>
    public class SlotGameResponse
    {
        private string gameName;
        private string gameId;
        private int reelCount;
        private int rowCount;
        private int themeId;
        private int payLinesCount;
        private int symbolCount;
        private string totalAmount;
        private double chipBalance;
        private string htmlUrl;
        private List<string> coinListUi;
        private List<string> payLineListUi;
        private List<ReelInfo> spinReelInfo;
        private List<ReelInfo> reelInfo;
        private List<PayLineContainer> payLineContainer;
        private TournamentData tourData;
        private string provider;

        /// <summary>
        /// Gets or sets the tournament data.
        /// </summary>
        /// <value>The tournament data.</value>
        public TournamentData TournamentData
        {
            get
            {
                return tourData;
            }
            set
            {
                tourData = value;
            }
        }

        /// <summary>
        /// Gets or sets the coin list user interface.
        /// </summary>
        /// <value>The coin list user interface.</value>
        public List<string> CoinListUI
        {
            get
            {
                return coinListUi;
            }
            set
            {
                coinListUi = value;
            }
        }

        /// <summary>
        /// Gets or sets the pay line list user interface.
        /// </summary>
        /// <value>The pay line list user interface.</value>
        public List<string> PayLineListUI
        {
            get
            {
                return payLineListUi;
            }
            set
            {
                payLineListUi = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the game.
        /// </summary>
        /// <value>The name of the game.</value>
        public string GameName
        {
            get
            {
                return gameName;
            }
            set
            {
                gameName = value;
            }
        }

        /// <summary>
        /// Gets or sets the game identifier.
        /// </summary>
        /// <value>The game identifier.</value>
        public string GameId
        {
            get
            {
                return gameId;
            }
            set
            {
                gameId = value;
            }
        }

        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        /// <value>
        /// The provider.
        /// </value>
        public string Provider
        {
            get
            {
                return provider;
            }
            set
            {
                provider = value;
            }
        }

        /// <summary>
        /// Gets or sets the reel count.
        /// </summary>
        /// <value>The reel count.</value>
        public int ReelCount
        {
            get
            {
                return reelCount;
            }
            set
            {
                reelCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the chi balance.
        /// </summary>
        /// <value>The chi balance.</value>
        public double ChiBalance
        {
            get
            {
                return chipBalance;
            }
            set
            {
                chipBalance = value;
            }
        }

        /// <summary>
        /// Gets or sets the row count.
        /// </summary>
        /// <value>The row count.</value>
        public int RowCount
        {
            get
            {
                return rowCount;
            }
            set
            {
                rowCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme identifier.
        /// </summary>
        /// <value>The theme identifier.</value>
        public int ThemeId
        {
            get
            {
                return themeId;
            }
            set
            {
                themeId = value;
            }
        }

        /// <summary>
        /// Gets or sets the pay line count.
        /// </summary>
        /// <value>The pay line count.</value>
        public int PayLineCount
        {
            get
            {
                return payLinesCount;
            }
            set
            {
                payLinesCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the symbol count.
        /// </summary>
        /// <value>The symbol count.</value>
        public int SymbolCount
        {
            get
            {
                return symbolCount;
            }
            set
            {
                symbolCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the reel information.
        /// </summary>
        /// <value>The reel information.</value>
        public List<ReelInfo> ReelInformation
        {
            get
            {
                return reelInfo;
            }
            set
            {
                reelInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the spin reel information.
        /// </summary>
        /// <value>The spin reel information.</value>
        public List<ReelInfo> SpinReelInformation
        {
            get
            {
                return spinReelInfo;
            }
            set
            {
                spinReelInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the pay line container.
        /// </summary>
        /// <value>The pay line container.</value>
        public List<PayLineContainer> PayLinecontainer
        {
            get
            {
                return payLineContainer;
            }
            set
            {
                payLineContainer = value;
            }
        }

        /// <summary>
        /// Gets or sets the HTML URL.
        /// </summary>
        /// <value>The HTML URL.</value>
        public string HtmlUrl
        {
            get
            {
                return htmlUrl;
            }
            set
            {
                htmlUrl = value;
            }
        }

        /// <summary>
        /// Returns null for blank or empty-object input. Everything under "sl" is left unset when
        /// that key is missing.
        /// </summary>
        public static SlotGameResponse Parse(string jsonData)
        {
            SlotGameResponse response = null;

            if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
            {
                return response;
            }
            var jsonObject = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                response = new SlotGameResponse();
                response.HtmlUrl = jsonObject["gameUrl"].Value;
                // Read again inside the "sl" branch from the same top-level key, so both reads
                // yield the same value.
                response.ChiBalance = jsonObject["chipBal"].AsDouble;

                if (jsonObject["tourData"] != null)
                {
                    response.TournamentData = TournamentData.Parse(jsonObject["tourData"]);
                }

                // Response object
                if (jsonObject["sl"] != null)
                {
                    response.GameName = jsonObject["sl"]["gameName"].Value;
                    response.GameId = jsonObject["sl"]["gameId"].Value;
                    response.provider = jsonObject["sl"]["provider"].Value;
                    response.ReelCount = jsonObject["sl"]["reels"].AsInt;
                    response.RowCount = jsonObject["sl"]["rows"].AsInt;
                    response.ThemeId = jsonObject["sl"]["themeId"].AsInt;
                    response.PayLineCount = jsonObject["sl"]["paylines"].AsInt;
                    response.SymbolCount = jsonObject["sl"]["noOfSym"].AsInt;
                    response.ChiBalance = jsonObject["chipBal"].AsDouble;
                    // Parsing playline list for UI
                    if (jsonObject["sl"]["lb"] != null)
                    {
                        var paylinesarray = jsonObject["sl"]["lb"].AsArray;
                        if (paylinesarray != null && paylinesarray.Count > 0)
                        {
                            for (int iVar = 0; iVar < paylinesarray.Count; iVar++)
                            {
                                // Rebuilt on each outer pass, so it ends with one string per "lb"
                                // element, in order.
                                response.PayLineListUI = new List<string>();
                                foreach (SimpleJSON.JSONNode item in paylinesarray)
                                {
                                    response.PayLineListUI.Add(item.Value);
                                }
                            }
                        }
                    }

                    // Parsing coinlist for UI
                    if (jsonObject["sl"]["cv"] != null)
                    {
                        var coinarray = jsonObject["sl"]["cv"].AsArray;
                        if (coinarray != null && coinarray.Count > 0)
                        {
                            for (int iVar = 0; iVar < coinarray.Count; iVar++)
                            {
                                // Coin values from "cv", kept in order as strings.
                                response.CoinListUI = new List<string>();
                                foreach (SimpleJSON.JSONNode item in coinarray)
                                {
                                    response.CoinListUI.Add(item.Value);
                                }
                            }
                        }
                    }

                    // Parsing reel info
                    if (jsonObject["sl"]["rlInfo"] != null)
                    {
                        var reelarray = jsonObject["sl"]["rlInfo"].AsArray;
                        if (reelarray != null && reelarray.Count > 0)
                        {
                            for (int iVar = 0; iVar < reelarray.Count; iVar++)
                            {
                                // Rebuilt on each outer pass, so it ends with one entry per
                                // element. A null from ReelInfo.Parse is kept in place, which
                                // keeps the reel positions.
                                response.ReelInformation = new List<ReelInfo>();
                                foreach (var item in reelarray)
                                {
                                    response.ReelInformation.Add(ReelInfo.Parse(item.ToString()));
                                }
                            }
                        }
                    }

                    // Parsing plinfo
                    if (jsonObject["sl"]["plInfo"] != null)
                    {
                        var plgearray = jsonObject["sl"]["plInfo"].AsArray;
                        if (plgearray != null && plgearray.Count > 0)
                        {
                            for (int iVar = 0; iVar < plgearray.Count; iVar++)
                            {
                                // Same pattern as the reel list, with one container per "plInfo"
                                // element.
                                response.PayLinecontainer = new List<PayLineContainer>();
                                foreach (var item in plgearray)
                                {
                                    response.PayLinecontainer.Add(PayLineContainer.Parse(item.ToString()));
                                }
                            }
                        }
                    }
                }

            }

            return response;
        }
    }

    /// <summary>
    /// The reels shown after a spin, parsed from an "rlInfo" array.
    /// </summary>
    public class ReelSet 
    {
        private int id;

        private List<ReelInfo> reelInfo;

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }

        }

        /// <summary>
        /// Gets or sets the spin reel information.
        /// </summary>
        /// <value>The spin reel information.</value>
        public List<ReelInfo> SpinReelInfo
        {
            get
            {
                return reelInfo;
            }
            set
            {
                reelInfo = value;
            }
        }

        /// <summary>
        /// Unlike the other parsers, there is no null or blank check before SimpleJSON parses the
        /// text. Returns null when "rlInfo" is missing or empty.
        /// </summary>
        public static ReelSet Parse(string jsonData)
        {
            ReelSet ro = null;
            var jsonObject = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonObject != null && jsonObject.Count > 0 && jsonObject["rlInfo"] != null)
            {
                var reelarray = jsonObject["rlInfo"].AsArray;
                if (reelarray != null && reelarray.Count > 0)
                {
                    ro = new ReelSet();
                    for (int iVar = 0; iVar < reelarray.Count; iVar++)
                    {
                        ro.SpinReelInfo = new List<ReelInfo>();
                        foreach (var item in reelarray)
                        {
                            ro.SpinReelInfo.Add(ReelInfo.Parse(item.ToString()));
                        }
                    }
                }
            }

            return ro;
        }
    }

    public class Bonus 
    {
    }

    /// <summary>
    /// Result of one spin. The amounts and balance are kept as the server's raw strings.
    /// </summary>
    public class SlotGameSpinResponse 
    {
        private string spinId;
        private string nextState;
        private ReelSet reelSet;
        private List<PayLineInfo> paylines;
        private Bonus bonus;
        private string totWinAmt;
        private string totBetAmt;
        private string chipBalance;

        /// <summary>
        /// Gets or sets the spin identifier.
        /// </summary>
        /// <value>The spin identifier.</value>
        public string SpinId
        {
            get
            {
                return spinId;
            }
            set
            {
                spinId = value;
            }

        }

        /// <summary>
        /// Gets or sets the next state.
        /// </summary>
        /// <value>The next state.</value>
        public string NextState
        {
            get
            {
                return nextState;
            }
            set
            {
                nextState = value;
            }

        }
        /// <summary>
        /// Gets or sets the reel set.
        /// </summary>
        /// <value>The reel set.</value>
        public ReelSet ReelSet
        {
            get
            {
                return reelSet;
            }
            set
            {
                reelSet = value;
            }

        }
        /// <summary>
        /// Gets or sets the paylines.
        /// </summary>
        /// <value>The paylines.</value>
        public List<PayLineInfo> Paylines
        {
            get
            {
                return paylines;
            }
            set
            {
                paylines = value;
            }

        }
        /// <summary>
        /// Gets or sets the bonus.
        /// </summary>
        /// <value>The bonus.</value>
        public Bonus Bonus
        {
            get
            {
                return bonus;
            }
            set
            {
                bonus = value;
            }

        }
        /// <summary>
        /// Gets or sets the total win amout.
        /// </summary>
        /// <value>The total win amout.</value>
        public string TotalWinAmout
        {
            get
            {
                return totWinAmt;
            }
            set
            {
                totWinAmt = value;
            }

        }
        /// <summary>
        /// Gets or sets the total bet amout.
        /// </summary>
        /// <value>The total bet amout.</value>
        public string TotalBetAmout
        {
            get
            {
                return totBetAmt;
            }
            set
            {
                totBetAmt = value;
            }

        }
        /// <summary>
        /// Gets or sets the chips balance.
        /// </summary>
        /// <value>The chips balance.</value>
        public string ChipsBalance
        {
            get
            {
                return chipBalance;
            }
            set
            {
                chipBalance = value;
            }

        }

        /// <summary>
        /// Parse the specified jsonData.
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public static SlotGameSpinResponse Parse(string jsonData)
        {
            SlotGameSpinResponse spinResponse = null;
            var jsonObject = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonObject != null && jsonObject.Count > 0)
            {
                spinResponse = new SlotGameSpinResponse();

                if (jsonObject["spinId"] != null)
                {
                    spinResponse.SpinId = jsonObject["spinId"].Value;
                }
                if (jsonObject["nextState"] != null)
                {
                    spinResponse.NextState = jsonObject["nextState"].Value;
                }
                if (jsonObject["totWinAmt"] != null)
                {
                    spinResponse.TotalWinAmout = jsonObject["totWinAmt"].Value;
                }
                if (jsonObject["totBetAmt"] != null)
                {
                    spinResponse.TotalBetAmout = jsonObject["totBetAmt"].Value;
                }
                if (jsonObject["chipBal"] != null)
                {
                    spinResponse.ChipsBalance = jsonObject["chipBal"].Value;
                }
                if (jsonObject["reelSet"] != null)
                {
                    spinResponse.ReelSet = ReelSet.Parse(jsonObject["reelSet"].ToString());

                }
                // When both "reelSet" and a non-empty top-level "rlInfo" are sent, the top-level
                // "rlInfo" replaces the ReelSet parsed above.
                if (jsonObject["rlInfo"] != null)
                {
                    var reelarray = jsonObject["rlInfo"].AsArray;
                    if (reelarray != null && reelarray.Count > 0)
                    {
                        spinResponse.ReelSet = new ReelSet();
                        for (int iVar = 0; iVar < reelarray.Count; iVar++)
                        {
                            spinResponse.ReelSet.SpinReelInfo = new List<ReelInfo>();
                            foreach (var item in reelarray)
                            {
                                spinResponse.ReelSet.SpinReelInfo.Add(ReelInfo.Parse(item.ToString()));
                            }
                        }
                    }

                }
                if (jsonObject["paylines"] != null)
                {
                    var playlinearray = jsonObject["paylines"].AsArray;
                    if (playlinearray != null && playlinearray.Count > 0)
                    {
                        for (int iVar = 0; iVar < playlinearray.Count; iVar++)
                        {
                            // Ends with one PayLineInfo per element, in array order, with
                            // unparseable elements kept as null.
                            spinResponse.Paylines = new List<PayLineInfo>();
                            foreach (var item in playlinearray)
                            {
                                spinResponse.Paylines.Add(PayLineInfo.Parse(item.ToString()));
                            }
                        }
                    }
                }

            }

            return spinResponse;

        }
    }

}
