/*
 * Turns slot lobby, slot game and wallet JSON into objects using SimpleJSON. Each static Parse
 * takes a JSON string and returns null for null, blank or keyless input. It hands each element of
 * a nested array, turned back into text, to the child type's Parse: GetSlotLobbyResponse fills
 * SlotGames, GetSlotGameResponse fills Symbol, ReelInfo, PayLineInfo and PayLineContainer, and
 * PayLineInfo fills PayLine. Presence checks such as node["x"] != null rely on SimpleJSON treating
 * a missing key as equal to null. The one shared state touched is UserProperty.ChipBalance, which
 * the lobby parser overwrites.
 */
using System;
using System.Collections.Generic;

namespace GarsaVik.GamePlay
{
	/// <summary>
	/// A slot symbol read from "id" and "name"; the fields are private and reached through the
	/// properties.
	/// </summary>
	public class Symbol
	{
		string symbolId;
		string symbolName;
		public Symbol()
		{
		}
		public string SymbolId{
			set{
				symbolId = value;
			}
			get{
				return symbolId;
			}
		}

		public string SymbolName{
			set{
				symbolName = value;
			}
			get{
				return symbolName;
			}
		}
		/// <summary>
		/// Null, empty or whitespace-only input and keyless objects return null.
		/// </summary>
		public static Symbol Parse(string jsondata)
		{
			Symbol symbol=null;
			if (jsondata == null || string.IsNullOrEmpty(jsondata.Trim()))
				return symbol;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsondata);
			if (node != null && node.Count > 0)
			{
				symbol=new Symbol();
				symbol.SymbolId=node["id"].Value;
				symbol.SymbolName=node["name"].Value;
			}
			return symbol;
		}

	}
	/// <summary>
	/// One reel; GetSlotGameResponse uses this type both for the "sl.rlInfo" list and for the
	/// top-level "rlInfo" list.
	/// </summary>
	public class ReelInfo
	{
		string reelId;
		List<Symbol> reelSymbols;
		List<string> reelsymbolStrings;
		string middleIndex;
		bool isAnti;

		public ReelInfo()
		{
		}

		public bool IsAnti{
			set{
				isAnti=value;
			}
			get{
				return isAnti;
			}
		}
		public string ReelId{
			set{
				reelId = value;
			}
			get{
				return reelId;
			}
		}
		public string MiddleIndex {
			set{
				middleIndex = value;
			}
			get{
				return middleIndex;
			}
		}
		public List<Symbol> ReelSymbols{
			set{
				reelSymbols = value;
			}
			get{
				return reelSymbols;
			}
		}
		public List<string> ReelSymbolStrings {
			set{
				reelsymbolStrings = value;
			}
			get{
				return reelsymbolStrings;
			}
		}
		/// <summary>
		/// Parse fills ReelSymbolStrings with each array element's value as text and leaves
		/// ReelSymbols null. MiddleIndex keeps the "miindex" value as a string, and IsAnti is the
		/// "anti" value read as a bool.
		/// </summary>
		public static ReelInfo Parse(string jsondata)
		{
			ReelInfo info=null;
			if (jsondata == null || string.IsNullOrEmpty(jsondata.Trim()))
				return info;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsondata);
			if (node != null && node.Count > 0)
			{
				info=new ReelInfo();
				info.ReelId=node["id"].Value;
				info.MiddleIndex=node["miindex"].Value;
				info.IsAnti=node["anti"].AsBool;
				if(node["symbols"]!=null)
				{
					SimpleJSON.JSONArray array = node["symbols"].AsArray;
					// A missing or empty "symbols" array leaves ReelSymbolStrings null, not empty.
					if (array != null && array.Count>0)
					{
						info.ReelSymbolStrings=new List<string>();
						

						foreach (SimpleJSON.JSONNode item in array) 
						{
							info.ReelSymbolStrings.Add(item.Value);
						}
					}
				}

			}
			return info;
		}
	}

	/// <summary>
	/// One cell of a pay line; Reel is read from the "col" key.
	/// </summary>
	[System.Serializable]
	public class PayLine
	{
		public string row;
		public string reel;

		public PayLine()
		{
		}

		public string Row{
			set{
				row=value;
			}
			get{
				return row;
			}
		}

		public string Reel{
			set{
				reel=value;
			}
			get{
				return reel;
			}
		}
		/// <summary>
		/// Both values are kept as strings, so a row of 2 arrives as "2" and must be converted
		/// before use as a number.
		/// </summary>
		public static PayLine Parse(string jsonData)
		{
			PayLine payline=null;
			if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
				return payline;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if (node != null && node.Count > 0)
			{
				payline=new PayLine();
				payline.Row=node["row"].Value;
				payline.Reel=node["col"].Value;
			}
			return payline;
		}

	}

	/// <summary>
	/// One pay line entry: its id, a type string, bet and total amounts, and the cells it passes
	/// through.
	/// </summary>
	public class PayLineInfo
	{
		string payLineId;
		string payLineType;
		float betAmt;
		float totAmt;
		List<PayLine> payLineList;

		public PayLineInfo()
		{
		}

		public string PayLineID
		{
			set{
				payLineId=value;
			}
			get{
				return payLineId;
			}
		}

		public string PayLinetype
		{
			set{
				payLineType=value;
			}
			get{
				return payLineType;
			}
		}

		public float BetAmt{
			set{
				betAmt=value;
			}
			get{
				return betAmt;
			}
		}

		public float TotalAmt
		{
			set{
				totAmt=value;
			}
			get{
				return totAmt;
			}
		}

		public List<PayLine> PayLineList
		{
			set{
				payLineList=value;
			}
			get{
				return payLineList;
			}
		}
		/// <summary>
		/// Amounts are read as floats, so a "betAmt" of 2.5 gives 2.5f. The type is written
		/// straight into the field. PayLineList stays null for a missing or empty "payline" array;
		/// otherwise each element becomes a PayLine, and a keyless element adds a null entry.
		/// </summary>
		public static PayLineInfo Parse(string jsonData)
		{
			PayLineInfo payLineInfo=null;
			if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
				return payLineInfo;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if (node != null && node.Count > 0)
			{
				payLineInfo=new PayLineInfo();
				payLineInfo.PayLineID=node["plId"].Value;
				payLineInfo.payLineType=node["pt"].Value;
				payLineInfo.BetAmt=node["betAmt"].AsFloat;
				payLineInfo.TotalAmt=node["totAmt"].AsFloat;
				if(node["payline"]!=null)
				{
					SimpleJSON.JSONArray array=node["payline"].AsArray;
					if (array != null && array.Count>0)
					{
						payLineInfo.PayLineList=new List<PayLine>();
						
						
						foreach (var item in array) 
						{
							payLineInfo.PayLineList.Add(PayLine.Parse(item.ToString()));
						}
					}
				}
			}
			return payLineInfo;
		}

	}

	/// <summary>
	/// Groups pay line entries under the ids read from "plgrpid" and "paystg".
	/// </summary>
	public class PayLineContainer
	{
		string plgrpid;
		string paystg;
		List<PayLineInfo> payLineInfo;

		public PayLineContainer()
		{
		}
		
		public string PlgrpId
		{
			set{
				plgrpid=value;
			}
			get{
				return plgrpid;
			}
		}
		
		public string PayStg
		{
			set{
				paystg=value;
			}
			get{
				return paystg;
			}
		}
		
		public List<PayLineInfo> PayLinesInfo
		{
			set{
				payLineInfo=value;
			}
			get{
				return payLineInfo;
			}
		}
		/// <summary>
		/// "pl" must be present and have at least one child before it is read as an array;
		/// otherwise payLineInfo stays null. Each element goes through PayLineInfo.Parse, so a
		/// keyless element adds a null entry.
		/// </summary>
		public static PayLineContainer Parse(string jsonData)
		{
			PayLineContainer paylinecont=null;
			if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
				return paylinecont;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if (node != null && node.Count > 0)
			{
				paylinecont=new PayLineContainer();
				paylinecont.PayStg=node["paystg"].Value;
				paylinecont.PlgrpId=node["plgrpid"].Value;

				if(node["pl"]!=null && node["pl"].Count>0)
				{
					SimpleJSON.JSONArray array=node["pl"].AsArray;
					if (array != null && array.Count>0)
					{
						paylinecont.payLineInfo=new List<PayLineInfo>();
						foreach (var item in array) 
						{
							paylinecont.payLineInfo.Add(PayLineInfo.Parse(item.ToString()));
							
						}
					}
					
				}

			}
			return paylinecont;
		}

	}

	/// <summary>
	/// Casino wallet.
	/// </summary>
	public class CasinoWallet
	{
		public const string Key = "CasinoWallet";
		double mChipBalance;
		string mSpinId;

		/// <summary>
		/// Reads the chip balance and spin id once, at construction; both properties are get-only,
		/// so the values cannot change afterwards. Null or empty input logs a message and leaves
		/// the balance at 0 and the spin id null.
		/// </summary>
		public CasinoWallet(string jsonData)
		{

			if(!string.IsNullOrEmpty(jsonData))
			{
				SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
				mChipBalance = node["chipBal"].AsDouble;
				mSpinId = node["spinId"].Value;
			}
			else
				PickitUtils.Log ("jsonData is empty", 300);
		}
        public double ChipBalance
        {
            get { return mChipBalance; }
        }

        public string SpinId
        {
            get { return mSpinId; }
        }

	}

	/// <summary>
	/// Lobby reply: the user's level data, the chip balance and the list of slot games.
	/// </summary>
	public class GetSlotLobbyResponse
	{
		double mChipBalance;
		string mLevel;
		string mLevelDescription;
		string mLevelPoints;
		List<SlotGames> slotGames;

		public GetSlotLobbyResponse()
		{

		}
		public string UserLevel
		{
			set{
				mLevel=value;
			}
			get{
				return mLevel;
			}
		}
		public string UserLevelDesc
		{
			set{
				mLevelDescription=value;
			}
			get{
				return mLevelDescription;
			}
		}
		public string UserLevelPoints
		{
			set{
				mLevelPoints=value;
			}
			get{
				return mLevelPoints;
			}
		}
		public List<SlotGames> SltGames
		{
			set{
				slotGames=value;
			}
			get{
				return slotGames;
			}
		}
        /// <summary>
        /// Get-only; the backing field is set only inside Parse, from "chipBal".
        /// </summary>
        public double ChipBalance
        {
            get { return mChipBalance; }
        }

        /// <summary>
        /// Returns null for null, blank or keyless input. Besides building the reply, it writes the
        /// parsed chip balance to UserProperty.ChipBalance. Parsing a lobby reply therefore updates
        /// the balance seen elsewhere even if the returned object is discarded.
        /// </summary>
        public static GetSlotLobbyResponse Parse(string jsonData)
		{
			GetSlotLobbyResponse slotLobbyres=null;
			if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
				return slotLobbyres;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if (node != null && node.Count > 0)
			{
				slotLobbyres=new GetSlotLobbyResponse();
				
                if (node["slotGames"] != null)
                {
                    SimpleJSON.JSONArray array = node["slotGames"].AsArray;
                    // SltGames ends up holding one SlotGames per array element, in array order; a
                    // missing or empty array leaves it null.
                    if (array != null && array.Count > 0)
                    {
                        for (int i = 0; i < array.Count; i++) 
                        {
                            slotLobbyres.SltGames=new List<SlotGames>();
                            foreach (var item in array) 
                            {
                                SlotGames sltGame = SlotGames.Parse(item.ToString());                                
                                slotLobbyres.SltGames.Add(sltGame);
                            }
                        }
                    }
                }
				// UserProperty.ChipBalance is updated only when "chipBal" is present, so a reply
				// without it leaves the stored balance as it was.
				if(node["chipBal"]!=null)
				{
					slotLobbyres.mChipBalance=node["chipBal"].AsDouble;
                    UserProperty.ChipBalance = slotLobbyres.mChipBalance;
				}
				// The level fields are kept as text and stay null when their keys are absent.
				if(node["lvl"]!=null)
				{
					slotLobbyres.UserLevel=node["lvl"].Value;
				}
				if(node["lvld"]!=null)
				{
					slotLobbyres.UserLevelDesc=node["lvld"].Value;
				}
				if(node["lvlp"]!=null)
				{
					slotLobbyres.UserLevelPoints=node["lvlp"].Value;
				}
            }
			return slotLobbyres;
		}
    }

	/// <summary>
	/// One lobby entry describing a slot game's layout, lock state, balance and SlotGameType.
	/// </summary>
	public class SlotGames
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
		bool locked;
		SlotGameType type;

		public SlotGames()
		{
		}
		public bool IsLocked
		{
			set{
				locked=value;
			}
			get{
				return locked;
			}
		}
		public string GameName
		{
			set{
				gameName=value;
			}
			get{
				return gameName;
			}
		}
		public string GameId
		{
			set{
				gameId=value;
			}
			get{
				return gameId;
			}
		}
		public int ReelsCount
		{
			set{
				reels=value;
			}
			get{
				return reels;
			}
		}
		public int RowCount
		{
			set{
				rows=value;
			}
			get{
				return rows;
			}
		}
		public int ThemeId
		{
			set{
				themeId=value;
			}
			get{
				return themeId;
			}
		}
		public int PayLineCount
		{
			set{
				paylines=value;
			}
			get{
				return paylines;
			}
		}
		public int SymbolCount
		{
			set{
				noOfSym=value;
			}
			get{
				return noOfSym;
			}
		}
		public float ChipBalance
		{
			set{
				bal=value;
			}
			get{
				return bal;
			}
		}
		public string Description
		{
			set{
				desc=value;
			}
			get{
				return desc;
			}
		}

		/// <summary>
		/// Read-only; only Parse sets the backing field.
		/// </summary>
		public SlotGameType SlotGameType {
			get { return type; }
		}

		/// <summary>
		/// Null, blank or keyless input returns null. Counts are read as ints and the balance as a
		/// float.
		/// </summary>
		public static SlotGames Parse(string jsondata)
		{
			SlotGames slotGame=null;
			if (jsondata == null || string.IsNullOrEmpty(jsondata.Trim()))
				return slotGame;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsondata);
			if (node != null && node.Count > 0)
			{
				slotGame=new SlotGames();
				slotGame.GameName=node["gameName"].Value;
				slotGame.GameId=node["gameId"].Value;
				slotGame.ReelsCount=node["reels"].AsInt;
				slotGame.RowCount=node["rows"].AsInt;
				slotGame.ThemeId=node["themeId"].AsInt;
				slotGame.PayLineCount=node["paylines"].AsInt;
				slotGame.SymbolCount=node["noOfSym"].AsInt;
				slotGame.ChipBalance=node["bal"].AsFloat;
				slotGame.Description=node["desc"].Value;
				slotGame.IsLocked = node["locked"].AsBool;
				// "WEB" maps to Web and "STA" to StandAlone. string.Equals is exact and
				// case-sensitive, so "web" or any other value leaves type at the enum's default
				// value.
				if(node["gameType"].Value.Equals("WEB"))
				{
					slotGame.type = GarsaVik.GamePlay.SlotGameType.Web;
				}
				else if(node["gameType"].Value.Equals("STA"))
				{
					slotGame.type = GarsaVik.GamePlay.SlotGameType.StandAlone;
				}
			}
			return slotGame;
		}
	}	

	/// <summary>
	/// Combines the game's layout, read from the "sl" object, with reel, pay line and win data read
	/// from the top level of the same reply.
	/// </summary>
	public class GetSlotGameResponse
	{
		string gameName;
		string gameId;
		int reelCount;
		int rowCount;
		int themeId;
		int payLinesCount;
		int symbolCount;
		string totalAmount;
		double chipBalance;
		string htmlUrl;

		List<string> coinListUi;
		List<string> payLineListUi;
		List<PayLineInfo> spinPayLineres;
		List<ReelInfo> spinReelInfo;
		List<Symbol> symbols;
		List<ReelInfo> reelInfo;
		List<PayLineContainer> payLineContainer;

		public GetSlotGameResponse()
		{
		}

		/// <summary>
		/// The coin and pay line lists hold strings exactly as sent; no numeric conversion is done.
		/// </summary>
		public List<string> CoinListUI
		{
			set{
				coinListUi=value;
			}
			get{
				return coinListUi;
			}
		}
		public List<string> PayLineListUI
		{
			set{
				payLineListUi=value;
			}
			get{
				return payLineListUi;
			}
		}
		public List<PayLineInfo> SpinPayLineRes
		{
			set{
				spinPayLineres=value;
			}
			get{
				return spinPayLineres;
			}
		}
		public string GameName{
			set{
				gameName=value;
			}
			get{
				return gameName;
			}
		}
		public string GameId{
			set{
				gameId=value;
			}
			get{
				return gameId;
			}
		}
		public int ReelCount{
			set{
				reelCount=value;
			}
			get{
				return reelCount;
			}
		}
        public double ChiBalance
        {
            get { return chipBalance; } set { chipBalance = value; }
        }

		public int RowCount{
			set{
				rowCount=value;
			}
			get{
				return rowCount;
			}
		}
		public int ThemeId{
			set{
				themeId=value;
			}
			get{
				return themeId;
			}
		}
		public int PayLineCount{
			set{
				payLinesCount=value;
			}
			get{
				return payLinesCount;
			}
		}
		public int SymbolCount{
			set{
				symbolCount=value;
			}
			get{
				return symbolCount;
			}
		}
		public List<Symbol> Symbols
		{
			set{
				symbols=value;
			}
			get{
				return symbols;
			}
		}
		public List<ReelInfo> ReelInformation{
			set{
				reelInfo=value;
			}
			get{
				return reelInfo;
			}
		}
		public List<ReelInfo> SpinReelInformation {
			set{
				spinReelInfo=value;
			}
			get{
				return spinReelInfo;
			}
		}
		public List<PayLineContainer> PayLinecontainer {
			set{
				payLineContainer=value;
			}
			get{
				return payLineContainer;
			}
		}
		public string TotalAmount {
			set{
				totalAmount=value;
			}
			get{
				return totalAmount;
			}
		}
		public string HtmlUrl{
			set{
				htmlUrl=value;
			}
			get{
				return htmlUrl;
			}
		}

		/// <summary>
		/// Returns null for null, blank or keyless input. gameUrl and chipBal are read whenever the
		/// node has keys. Everything else, including the top-level totWinAmt, rlInfo and paylines,
		/// is read only when "sl" is present, so a reply without "sl" fills only HtmlUrl and
		/// ChiBalance.
		/// </summary>
		public static GetSlotGameResponse Parse(string jsonData)
		{
			GetSlotGameResponse slotRes=null;
			if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()))
				return slotRes;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if (node != null && node.Count > 0)
			{
				slotRes=new GetSlotGameResponse();

				slotRes.HtmlUrl=node["gameUrl"].Value; 
				slotRes.ChiBalance = node["chipBal"].AsDouble;

                if (node["sl"] != null)
                {
                    slotRes.GameName = node["sl"]["gameName"].Value;
                    slotRes.GameId = node["sl"]["gameId"].Value;
                    slotRes.ReelCount = node["sl"]["reels"].AsInt;
                    slotRes.RowCount = node["sl"]["rows"].AsInt;
                    slotRes.ThemeId = node["sl"]["themeId"].AsInt;
                    slotRes.PayLineCount = node["sl"]["paylines"].AsInt;
                    slotRes.SymbolCount = node["sl"]["noOfSym"].AsInt;
                    slotRes.TotalAmount = node["totWinAmt"].Value;
                    // The "lb" values fill PayLineListUI and the "cv" values fill CoinListUI as
                    // plain strings, one per element in array order; a missing or empty array
                    // leaves the list null.
                    if (node["sl"]["lb"] != null)
                    {
                        SimpleJSON.JSONArray array = node["sl"]["lb"].AsArray;
                        if (array != null && array.Count > 0)
                        {
                            for (int i = 0; i < array.Count; i++) 
                            {
                                slotRes.PayLineListUI = new List<string>();
                                foreach (SimpleJSON.JSONNode item in array) 
                                {
                                    slotRes.PayLineListUI.Add(item.Value);
                                }
                            }
                        }
                    }
                    if (node["sl"]["cv"] != null)
                    {
                        SimpleJSON.JSONArray array = node["sl"]["cv"].AsArray;
                        if (array != null && array.Count > 0)
                        {
                            for (int i = 0; i < array.Count; i++) 
                            {
                                slotRes.CoinListUI = new List<string>();
                                foreach (SimpleJSON.JSONNode item in array) 
                                {
                                    slotRes.CoinListUI.Add(item.Value);
                                }
                            }
                        }
                    }
                    // Symbols are parsed one element at a time through Symbol.Parse, so a keyless
                    // element adds a null entry.
                    if (node["sl"]["symbols"] != null)
                    {
                        SimpleJSON.JSONArray array = node["sl"]["symbols"].AsArray;
                        if (array != null && array.Count > 0)
                        {
                            for (int i = 0; i < array.Count; i++) 
                            {
                                slotRes.Symbols = new List<Symbol>();
                                foreach (var item in array) 
                                {
                                    slotRes.Symbols.Add(Symbol.Parse(item.ToString()));
                                }
                            }
                        }
                    }
                    // Top-level "rlInfo" becomes SpinReelInformation, while "sl.rlInfo" further
                    // down becomes ReelInformation. Both use ReelInfo.Parse, so the two lists
                    // share a shape but come from different parts of the reply.
                    if (node["rlInfo"] != null)
                    {
                        SimpleJSON.JSONArray array = node["rlInfo"].AsArray;
                        if (array != null && array.Count > 0)
                        {
                            for (int i = 0; i < array.Count; i++) 
                            {
                                slotRes.SpinReelInformation = new List<ReelInfo>();
                                foreach (var item in array) 
                                {
                                    slotRes.SpinReelInformation.Add(ReelInfo.Parse(item.ToString()));
                                }
                            }
                        }
                    }
                    // Top-level "paylines" becomes SpinPayLineRes, a list of PayLineInfo, which is
                    // separate from the integer PayLineCount read from "sl.paylines".
                    if (node["paylines"] != null)
                    {
                        SimpleJSON.JSONArray array = node["paylines"].AsArray;
                        if (array != null && array.Count > 0)
                        {
                            for (int i = 0; i < array.Count; i++) 
                            {
                                slotRes.SpinPayLineRes = new List<PayLineInfo>();
                                foreach (var item in array) 
                                {
                                    slotRes.SpinPayLineRes.Add(PayLineInfo.Parse(item.ToString()));
                                }
                            }
                        }
                    }
                    if (node["sl"]["rlInfo"] != null)
                    {
                        SimpleJSON.JSONArray array = node["sl"]["rlInfo"].AsArray;
                        if (array != null && array.Count > 0)
                        {
                            for (int i = 0; i < array.Count; i++) 
                            {
                                slotRes.ReelInformation = new List<ReelInfo>();
                                foreach (var item in array) 
                                {
                                    slotRes.ReelInformation.Add(ReelInfo.Parse(item.ToString()));
                                }
                            }
                        }
                    }
                    // Each "sl.plInfo" element becomes a PayLineContainer, which in turn parses
                    // its own pay line entries and their cells.
                    if (node["sl"]["plInfo"] != null)
                    {
                        SimpleJSON.JSONArray array = node["sl"]["plInfo"].AsArray;
                        if (array != null && array.Count > 0)
                        {
                            for (int i = 0; i < array.Count; i++)
                            {
                                slotRes.PayLinecontainer = new List<PayLineContainer>();
                                foreach (var item in array)
                                {
                                    slotRes.PayLinecontainer.Add(PayLineContainer.Parse(item.ToString()));
                                }
                            }
                        }
                    }
                }
			}
			return slotRes;
		}

	}
}
