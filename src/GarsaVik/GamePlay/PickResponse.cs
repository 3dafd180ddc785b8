using GarsaVik.GameData;
using SimpleJSON;
using System;
using System.Collections.Generic;

namespace GarsaVik.GamePlay
{
    [Serializable]
    public class PickItem
    {
        public String pt; //PickType
        public String pp; //PickPosition
        public String pd; //PickTypeDesc
        public String plp; //PipClass
        public String pv; //PickValue
        public double pa; //PickAmount
        public double ps; //PICKSCORE
        public double pvn; //ODDSNUMERATOR
        public double pvd; //ODDSDENOMINATOR
        public String desc;  //PickPositionDesc
        public String pn;  //PickName
        /// <summary>
        /// Can be fractional or negative, so it is kept as a double.
        /// </summary>
        public double iv; //could be a decimal number or -ve value also
        private List<PlayersDet> plList = null;

        //get pick icon and different names corresponding to different game views
        public String sn;  // spritename
        public String ptn;   // pick name to display in the pick sprite
        public String ptnExt; //pick name to display in game play icons only
        public String bg;    // pickname bg index

        public String ot; //Type OP, DP, Col

        public String siv1; //Special Value to Be used for Column Conversions
        public String siv2; //Special Value to be used for Column Conversions

        public String pc; //Playing Conditions
        public String ptdesc; //Pick Type Description

        public String ppt; //Previous Pick Type
        public String sts; //Pick status

        public String name; //Dummy parameter to be used for testing purpose.

        public PickItem()
        {
        }

        public string Pt { get { return pt; } set { pt = value; } }

        public string Pp { get { return pp; } set { pp = value; } }

        public string Pd { get { return pd; } set { pd = value; } }

        public string Plp { get { return plp; } set { plp = value; } }

        public string Pv { get { return pv; } set { pv = value; } }

        public double Pa { get { return pa; } set { pa = value; } }

        public double Ps { get { return ps; } set { ps = value; } }

        public double Pvn { get { return pvn; } set { pvn = value; } }

        public double Pvd { get { return pvd; } set { pvd = value; } }

        public string Desc { get { return desc; } set { desc = value; } }

        public string Pn { get { return pn; } set { pn = value; } }

        public double Iv { get { return iv; } set { iv = value; } }

        public List<PlayersDet> PlList { get { return plList; } set { plList = value; } }

        public string Sn { get { return sn; } set { sn = value; } }

        public string Ptn { get { return ptn; } set { ptn = value; } }

        public string PtnExt { get { return ptnExt; } set { ptnExt = value; } }

        public string Bg { get { return bg; } set { bg = value; } }

        public string Ot { get { return ot; } set { ot = value; } }

        public string Siv1 { get { return siv1; } set { siv1 = value; } }

        public string Siv2 { get { return siv2; } set { siv2 = value; } }

        public string Ptdesc { get { return ptdesc; } set { ptdesc = value; } }

        public string Ppt { get { return ppt; } set { ppt = value; } }

        public string Sts { get { return sts; } set { sts = value; } }



        /// <summary>
        /// Parses a single pick object. Returns null for null input or a JSON object with no keys.
        /// Missing keys give "" for strings and 0 for numbers.
        /// </summary>
        public static PickItem JSONToPickItem(string jsonData)
        {
            PickItem picks = null;
            // Only null is rejected here, not the empty string. An empty object (Count 0) also
            // yields null, so a pick always has at least one key.
            if (jsonData == null) { return picks; }
            JSONNode node = JSONNode.Parse(jsonData);
            if (node != null && node.Count > 0)
            {
                picks = new PickItem();
                picks.Pt = node["pt"].Value;
                picks.Pp = node["pp"].Value;
                picks.Pd = node["pd"].Value;
                picks.Plp = node["plp"].Value;
                picks.Pv = node["pv"].Value;
                picks.Pa = node["pa"].AsDouble;
                picks.Ps = node["ps"].AsDouble;
                picks.pvn = node["pvn"].AsDouble;
                picks.pvd = node["pvd"].AsDouble;
                picks.Desc = node["desc"].Value;
                picks.Ptdesc = node["ptdesc"].Value;
                picks.Ppt = node["ppt"].Value;
                picks.Sts = node["sts"].Value;
                picks.Pn = node["pn"].Value;
                // An absent or empty "plyrs" leaves PlList null, never an empty list.
                if (node["plyrs"] != null)
                {
                    JSONArray players = node["plyrs"].AsArray;
                    if (players != null && players.Count > 0)
                    {
                        picks.PlList = new List<PlayersDet>();
                        foreach (var player in players)
                        {
                            // Entries that PlayersDet fails to parse are still added here, so
                            // PlList may hold null items. OddPopupPicks filters such items out,
                            // but this loop does not.
                            picks.PlList.Add(PlayersDet.JSONToPlayers(player.ToString()));
                        }
                    }

                }
            }
            return picks;
        }
    }

    [Serializable]
    public class OddPopupPicks
    {
        public String pc; //pick Class
        public String ot; // otype (OP/DP/col)
        public PickItem odd;
        public PickItem pi; // These are the development picks and they shouldnt be null in any case
        public List<PlayersDet> plyrs;


        public OddPopupPicks()
        {

        }

        public string Pc { get { return pc; } set { pc = value; } }
        public string Ot { get { return ot; } set { ot = value; } }
        public PickItem Pi { get { return pi; } set { pi = value; } }
        public static OddPopupPicks JSONToOddPopupPicks(string jsonData)
        {
            OddPopupPicks picks = null;
            // Empty and null input both yield null. The popup response skips entries that come
            // back null.
            if (jsonData == null || jsonData.Length <= 0) { return picks; }
            JSONNode node = JSONNode.Parse(jsonData);
            if (node != null && node.Count > 0)
            {
                picks = new OddPopupPicks();
                picks.Pc = node["pc"].Value;
                picks.Ot = node["ot"].Value;
                // The "odd" JSON object is parsed into pi, not into the odd field, which this
                // parser never sets. Callers read Pi to get the popup pick.
                JSONNode pickItems = node["odd"];
                if (pickItems != null)
                {
                    picks.pi = PickItem.JSONToPickItem(pickItems.ToString());
                }

                if (node["plyrs"] != null)
                {
                    JSONArray players = node["plyrs"].AsArray;
                    if (players != null && players.Count > 0)
                    {
                        // OddPopupPicks keeps its parsed pick in pi and attaches the top-level
                        // "plyrs" list to pi, replacing any list PickItem read from "odd". If
                        // "odd" is missing or empty, an empty pi is created to hold the players.
                        if (picks.pi == null) { picks.pi = new PickItem(); }
                        picks.pi.PlList = new List<PlayersDet>();
                        foreach (var player in players)
                        {
                            PlayersDet pd = PlayersDet.JSONToPlayers(player.ToString());
                            if (pd != null)
                            {
                                picks.pi.PlList.Add(pd);
                            }
                        }
                    }
                }
            }
            return picks;
        }
    }

    [Serializable]
    public class PopupPicksResponse1 :GameKeyInfo
    {
        public List<OddPopupPicks> odds;
    }

    /// <summary>
    /// PBP picks response
    /// </summary>
    public class PopupPicksResponse
    {
        private String garsaVikToken;
        private String hdr; //Header
        private String txt; //text
        /// <summary>
        /// This is the cutoff time for the picks popup, read with AsDouble, so it is 0 when
        /// missing.
        /// </summary>
        private double iv; //Cutoff time
        private List<OddPopupPicks> odds; // Pick Items

        private String pUri; // Picks URI
        public PopupPicksResponse()
        {

        }

        public String GarsaVikToken { get { return garsaVikToken; } set { garsaVikToken = value; } }

        public String Hdr { get { return hdr; } set { hdr = value; } }

        public String Txt { get { return txt; } set { txt = value; } }

        public double Iv { get { return iv; } set { iv = value; } }

        public List<OddPopupPicks> Odds { get { return odds; } set { odds = value; } }

        public String PUri { get { return pUri; } set { pUri = value; } }

        /// <summary>
        /// Builds a picks popup from a server message. Returns null for empty input, keyless JSON
        /// or non-pick messages. Odds stays null when "odds" is absent or empty.
        /// </summary>
        public static PopupPicksResponse JSONToPopupPicksResponse(string jsonData)
        {
            PopupPicksResponse ppResponse = null;
            if (jsonData == null || jsonData.Length <= 0) { return ppResponse; }
            JSONNode node = JSONNode.Parse(jsonData);
            if (node != null && node.Count > 0)
            {
                // A payload whose "type" is "message" is not a picks response. Returning null here
                // lets the caller tell it apart from an empty picks list.
                if ((node["type"] != null) && (node["type"].Value == "message"))
                {
                    //Didnt mean for us
                    return ppResponse;
                }
                ppResponse = new PopupPicksResponse();
                ppResponse.GarsaVikToken = node["garsaVikToken"].Value;
                ppResponse.Hdr = node["hdr"].Value;
                ppResponse.Txt = node["txt"].Value;
                ppResponse.iv = node["iv"].AsDouble;
                ppResponse.PUri = node["pUri"].Value;

                // Odds entries that parse to null are skipped, so Odds can be empty but never
                // contains nulls.
                if (node["odds"] != null)
                {
                    JSONArray pItems = node["odds"].AsArray;
                    if (pItems != null && pItems.Count > 0)
                    {
                        ppResponse.Odds = new List<OddPopupPicks>();
                        foreach (var oitem in pItems)
                        {
                            OddPopupPicks p = OddPopupPicks.JSONToOddPopupPicks(oitem.ToString());
                            if (p != null)
                            {
                                ppResponse.Odds.Add(p);


                            }
                        }

                    }
                }
            }
            return ppResponse;
        }
    }
    /// <summary>
    /// This responsible for countdown logic in the game
    /// </summary>
    public class GameEventCountDown
    {
        public int timer;
        public long eventRecvTimeInMilliSec;
        public CountDownExpiredDelegate cbListener;
        public CountDownBeginDelegate cbCountDownBegin;
        public object obj;
        public bool isGameStart;
        /// <summary>
        /// Defaults to true, so a countdown is shown unless the caller turns it off.
        /// </summary>
        public bool isShow = true;
        // Caching this stuff to play it on the countdown beginning
        public String soundKey;
        public int soundDuration;
        public UserGamePickType pickType;
        public String statusMsg;
        private GameEventCountDown()
        { }

        /// <summary>
        /// The private constructor forces every countdown to carry a timer and an expiry callback.
        /// The remaining fields are set by the caller afterwards.
        /// </summary>
        public GameEventCountDown(int timer, CountDownExpiredDelegate callback)
        {
            this.timer = timer;
            this.cbListener = callback;
        }

        public delegate void CountDownExpiredDelegate(object obj);
        public delegate void CountDownBeginDelegate();
    }
    public sealed class GameEventType
    {
        public const string PROP = "PP";
        public const string TWOPP = "TWOPP";
        public const string TWOPR = "TWOPR";
        public const string ADV = "ADV";
        public const string BFG = "BFG";
        public const string BP = "BP";
        public const string BPAT = "BPAT";
        public const string CP = "CP";
		public const string DELAY = "DELAY";
		public const string ENDGAME = "ENDGAME";
        public const string FEED = "FEED";
        public const string FGA = "FGA";
		public const string FUM = "FUM";
		public const string INT = "INT";
        public const string IP = "IP";
        public const string KKR = "KKR";
        public const string KR = "KR";
        public const string LAT = "LAT";
        public const string MFG = "MFG";
        public const string NUP = "NUP";
        /// <summary>
        /// The name NAT maps to the wire code "PAT". Compare against the constant, not the name.
        /// </summary>
        public const string NAT = "PAT";
        public const string PE = "PE";
        public const string PEN = "PEN";
        public const string PR = "PR";
        public const string PS = "PS";
        public const string RUSH = "RUSH";
        public const string SACK = "SACK";
        public const string SAF = "SAF";
        public const string TIME = "TIME";
        public const string TOUT = "TOUT";
        public const string CT = "CT";
    }

    public sealed class PickType
    {
        public const string CAT = "CAT";
        public const string RUN = "RUN";
        public const string TD = "TD";
        public const string FUM = "FUM";
        public const string PAS = "PAS";
        public const string INT = "INT"; //Pick for Interception
        public const string FD = "FD"; //Pick for first down
        public const string NFD = "NFD"; // Pick for no first down.
        public const string FG = "FG"; //Pick for Field Goal
        public const string NFG = "NFG"; //Pick for No Field Goal
        public const string GD = "GD"; //Pick for Good Throw.
        public const string NGD = "NGD"; //Pick for No Good Throw.
        public const string SAC = "SAC"; //Pick for Sac.
        public const string SAF = "SAF"; //Pick for Safety.
        public const string TAC = "TAC"; //Take able challenged.
        public const string TO = "TO"; //PICK FOR TIMEOUT.
        public const string TEY = "TEY"; //Pick for Touched Eyes.
        public const string ETY = "ETY";
        public const string TFY = "TFY";
        public const string HY = "HY"; //Pick for Hit one Yard
        public const string LH = "LH"; //Pick For Between You Left Hip and Right Elbow.
        public const string RH = "RH"; //Pick For Between You Left Elbow and Right Hip.
        public const string MH = "MH"; //Pick For Run Over Middle of Opponent.
        public const string FC = "FC"; //FORCED.
        /// <summary>
        /// The name RT maps to the wire code "RET".
        /// </summary>
        public const string RT = "RET"; //Run Takes.
        public const string BLK = "BLK"; //Pick For Block.
        public const string TB = "TB"; //Taken Back.
    }

    public sealed class PickPosition
    {
        public const string TMR = "TMR";
        public const string TMP = "TMP";
        public const string TOTD = "TOTD";
        public const string TFD = "TFD";
        public const string TFG = "TFG";
        public const string TSAC = "TSAC";
        public const string TSTD = "TSTD"; //Pick for secondary safey thrown
        public const string TTO = "TTO"; //Pick for time out called
        public const string T3Y = "T3Y"; //3rd downp yard pick 
        public const string T8Y = "T8Y"; //8th downp yard pick.
        public const string T35Y= "T35Y"; //35th downp yard pick.
        public const string THY = "THY"; //Hit one up
        public const string TLH = "TLH"; //Pick for between You left Hip and your right elbow.
        public const string TRH = "TRH"; //Pick for bewteen your left elbow and right hip.
        public const string TMH = "TMH"; //Pick for Run over Middle.

        //pick position codes starts here.
        public const string OP1 = "OP1"; //Pick for Runner Takes Foot
        public const string OP2 = "OP2"; //Pick for Seals Runner Hip
        public const string OP3 = "OP3"; //Pick for First Runner Body Part
        public const string OP4 = "OP4"; // Pick for Seals Runner Nose
        public const string OP5 = "OP5"; //Pick for Seals Runner Ankle
        public const string OP6 = "OP6"; //Pick for Runner Stopped 8 Yard Line
        public const string OP7 = "OP7"; //Pick for Seals Runner Knee
        public const string OP8 = "OP8"; //Pick for Runner Taken Back
        public const string OP9 = "OP9"; //Pick for Runner Runs Over Opponent
        public const string OP10 = "OP10"; //Pick for Seal Runner Leg
        public const string OP11 = "OP11"; //Pick for Runner Taken Back
        public const string OP12 = "OP12"; //Pick for Run Gets Out Back
        public const string OP13 = "OP13"; //Pick for Forced Left-Right-Left
        //Here Direction OP means OFFCORNER LEFT PICKS
        public const string OC1 = "OC1"; //Pick for Runner Takes Foot
        public const string OC2 = "OC2"; //Pick for Seals Runner Hip
        public const string OC3 = "OC3"; //Pick for First Runner Body Part
        public const string OC5 = "OC5"; //Pick for Seals Runner Ankle
        public const string OC6 = "OC6"; //Pick for Runner Stopped 8 Yard Line
        public const string OC7 = "OC7"; //Pick for Seals Runner Knee
        //Strong Corner Right
        public const string DP1 = "DP1"; //Pick for Runner Takes Foot
        public const string DP2 = "DP2"; //Pick for Seals Runner Hip.
        public const string DP3 = "DP3"; //Pick for First Runner Body Part
        public const string DP4 = "DP4"; //Pick for Seals Runner Nose
        public const string DP5 = "DP5"; //Pick for Seals Runner Ankle
        public const string DP6 = "DP6"; //Pick for Runner Stopped 8 Yard Line
        public const string DP7 = "DP7"; //Pick for Seals Runner Knee.
        public const string DP8 = "DP8"; //Pick for Seals Runner Leg.
        public const string DP9 = "DP9"; //Pick for Runner Runs Over Opponent
        public const string DP10 = "DP10"; //Picks for Runner Taken Back.
        public const string DP11 = "DP11"; //Picks for Run Gets Out Back.
        public const string DP12 = "DP12";
        public const string DC1 = "DC1"; //Pick for Runner Takes Foot
        public const string DC2 = "DC2"; //Pick for Seals Runner Hip.
        public const string DC3 = "DC3"; //Pick for First Runner Body Part
        public const string DC5 = "DC5"; //Pick for Seals Runner Ankle
        public const string DC6 = "DC6"; //Pick for Runner Stopped 8 Yard Line
        public const string DC7 = "DC7"; //Pick for Seals Runner Knee.
        //Kickofff Return.
        public const string TKR = "TKR"; //Pick for Taken Away. 
        public const string TPR = "TPR"; // Pick for return setback behind 20
        public const string TPA= "TPA"; //Pick for Taken Away.
        public const string QP1 = "QP1"; //Pick for Touchdown passer
        public const string QP2 = "QP2"; //Pick for Touchdown passer (Secondary Passer)
        public const string QP3 = "QP3"; //Pick for Touchdown passer (Secondary Passer Short)
        public const string QP4 = "QP4"; //Pick for Touchdown passer (Secondary Passer About 10 from LOS)
        public const string QP5 = "QP5"; //Pick for Touchdown passer (Secondary Passer About 20 from LOS)
        public const string QP6 = "QP6"; //Pick for Touchdown passer (Secondary Passer About 30 from LOS)
        public const string QP7 = "QP7"; //Pick for Touchdown passer (Secondary Passer Beyond 30)
        public const string QP8 = "QP8"; //Pick for Touchdown passer (Secondary Passer Beyond 40)
        public const string QP9 = "QP9"; //Pick for Touchdown passer (Secondary Passer Beyond 50)
        public const string QP10 = "QP10"; //Pick for Touchdown passer (Secondary Passer Beyond 60)
        public const string QP11 = "QP11"; //Pick for Tipped Ball.
        //SECONDARY SAFETY.
        public const string SQP1 = "SQP1"; //Pick for Safety Between Endzones.
        public const string SQP2 = "SQP2"; //Pick for Take Eye.
        public const string SQP3 = "SQP3"; //Pick for Safety out of Endzones.
        public const string SQP4 = "SQP4"; //Pick for Safety out of Endzone
        public const string SQP5 = "SQP5"; //Pick for Safety Into Endzone after Clearing 
    }

	class FootballPickPosition
	{
		public const string QTDQB1 = "QTDQB1"; // Pick for Forcen in Endzone.
		public const string QTDRB1 = "QTDRB1"; //Pick Secondary Rusher Gets First Three Feet After Contact While Moving Foward.
		public const string QTDRB2 = "QTDRB2"; //Pick Forced to the Right.
		public const string QTDWR1 = "QTDWR1"; //Pick for Take The Left Eye.
		public const string QTDWR2 = "QTDWR2"; //Pick for Take to the Left Eye.
		public const string QTDWR3 = "QTDWR3"; //Pick for Chest Grab.
		public const string QTDAP = "QTDAP"; //Pick for Downed in the Endzone.
		public const string QTDTE1 = "QTDTE1"; //Pick for catch that sits first 10 yards
		public const string QTO1QB1 = "QTO1QB1"; //Pick for Fumble As Passer
		public const string QTO2QB1 = "QTO2QB1"; //Pick for Interception Thrown
		public const string QTORB1 = "QTORB1"; //Pick for Fumble While Moving Foward
		public const string QTORB2 = "QTORB2"; //Pick for Takend end Zone
		public const string QTO3QB1 = "QTO3QB1"; //Pick for Fumble While Moving Backwards
		public const string QTOAP = "QTOAP"; // Pick for Taken Back in End Zone Wth Possession
		public const string QPP1 = "QPP1"; // Pick for Successful PAT
		public const string QFG1K1 = "QFG1K1"; //Pick for Good
		public const string QFG2K1 = "QFG2K1"; //Pick for No Good - Right Upright
		public const string QFG3K1 = "QFG3K1"; //Pick for No Good - Left Upright
		public const string QP1QB1 = "QP1QB1"; //Pick for Elusive Rate
		public const string QP2QB1 = "QP2QB1"; //Pick for Average Rate
		public const string QPS1QB1 = "QPS1QB1"; //Pick for Bad Rate
		public const string QP3QB1 = "QP3QB1"; //Pick for Seconday Passer 
		public const string QP4QB1 = "QP4QB1"; //Pick for Second Passers About 10 From LOS
		public const string QP5QB1 = "QP5QB1"; // Pick for  Second passers About 20 from LOS
		public const string QP6QB1 = "QP6QB1"; //Pick for Second Passers About 30 from LOS
		public const string QP1RB1 = "QP1RB1"; //Pick for Ball into Secondary Runners belly
		public const string QP2RB1 = "QP2RB1"; //Pick for Ball into Secondary Runner Chest
		public const string QP3RB1 = "QP3RB1"; //Pick for Ball into Secondary Runner Chest Not Watching it in
		public const string QP1RB2 = "QP1RB2"; //Pick for Secondary Runners In Stride at Three Yards
		public const string QP2RB2 = "QP2RB2"; // Pick for Secondary Failures Step at 3 Yards
		public const string QP3RB2 = "QP3RB2"; // Pick for Secondary Runner Gets Their Feet not Short
		public const string QRNAP = "QRNAP"; //Pick for Penny over Down by Contact
		public const string QRN1RB1 = "QRN1RB1"; // Pick for Steady Exit Velocity Out of Hold
		public const string QRN1RB2 = "QRN1RB2"; //Pick for Ball Secured Before Contact
		public const string QRN1QB1 = "QRN1QB1"; // Pick for Accurate Release
		public const string QRN2QB1 = "QRN2QB1"; //Pick for Consision of Release
		public const string QPSAP = "QPSAP"; // Pick for Primary Target
		/// <summary>
		/// This shares the value "PASA" with FootballPickType.PASA, so a code alone cannot tell
		/// position from type.
		/// </summary>
		public const string PASA = "PASA";//Pick for Primary Pass Attempt .
		public const string QPS2QB1 = "QPS2QB1"; // Pick for Primary Target On Targeted Route
		public const string QPS1WR1 = "QPS1WR1"; //Pick for Primary Target In Stride By 12 Yards
		public const string QPS1WR2 = "QPS1WR2"; //Pick for Primary Cursor Release Five Yards
		public const string QPS1TE1 = "QPS1TE1"; // Pick for  Primary Target Catch Foot Drag or Stlide
		public const string QPS1RB1 = "QPS1RB1"; // Pick for  Primary Targets on RB's In Stride By 12 Yards
		public const string QPS1RB2 = "QPS1RB2"; // Pick for Primary Target 12 Yard Ball
		public const string QP1WR1 = "QP1WR1"; // Pick for  Secondary Targets 10 Yards
		public const string QP2WR1 = "QP2WR1" ; //Pick for  Secondary Target Yards After Short Routes
		public const string QP1WR2 = "QP1WR2"; //Pick for  Secondary Old In Short Routes
		public const string QP2WR2 = "QP2WR2"; // Pick for  Secondary Targets Under 12 Yards

		public const string QP1WR3 = "QP1WR3"; //Pick for  Secondary Targets Footdragging
		public const string QP2WR3 = "QP2WR3" ; //Pick for  Secondary Target Watching It All in
		public const string QP1TE1 = "QP1TE1"; //Pick for  Secondary Running TE Yards
		public const string QP2TE1 = "QP2TE1"; //Pick for  Secondary Running TE Balls
		public const string QP1TE2 = "QP1TE2"; //Pick for Secondary TE Plays
		public const string QP2TE2 = "QP2TE2"; //Pick for Secondary TE Releases
		
	}

    public sealed class FootballPickType
    {
        public const string CAT = "CAT";
        public const string RUN = "RUN";
        public const string TD = "TD";
        public const string FUM = "FUM";
        public const string PASC = "PASC";
		public const string PASA = "PASA";
        public const string INT = "INT"; //Pick for Interception
        public const string PNT = "PNT"; //Pick for first down
        public const string FG = "FG"; //Pick for Field Goal
        public const string NFG = "NFG"; //Pick for No Field Goal
        public const string SAC = "SAC"; //Pick for Sac.
        public const string TO = "TO"; //PICK FOR TIMEOUT.
		public const string FGA = "FGA"; //Pick for Field Goal Attempt.
	}

	class SoccerPickPosition
	{
		public const string QH1 = "QH1"; // Pick for Fir H Team
		public const string QH2 = "QH2"; // Pick for Sec H Team
		public const string QH3 = "QH3"; // Pick for Third H Team
		public const string QH4 = "QH4"; // Pick for Fourth H Team
		public const string QH5 = "QH5"; // Pick for Fifth H Team
		public const string QH6 = "QH6"; // Pick for sixth H Team
		public const string QH7 = "QH7"; // Pick for seventh H team
		public const string QH8 = "QH8"; // Pick for Eight H Team
		public const string QH9 = "QH9"; // Pick for Ninth H Team
		public const string QH10 = "QH10"; // Pick for Tenth H Team
		public const string QH11 = "QH11"; // Pick for Eleven H team
		public const string QH12 = "QH12"; // Pick for Twelve H Team

		public const string QA1 = "QA1"; // Pick for First H Team
		public const string QA2 = "QA2"; // Pick for Sec H Team
		public const string QA3 = "QA3"; // Pick for Third H Team
		public const string QA4 = "QA4"; // Pick for Fourth H Team
		public const string QA5 = "QA5"; // Pick for Fifth H Team
		public const string QA6 = "QA6"; // Pick for Sixth H Team
		public const string QA7 = "QA7"; // Pick for Seventh H Team
		public const string QA8 = "QA8"; // Pick for Eight H Team
		public const string QA9 = "QA9"; // Pick for Ninth H Team
		public const string QA10 = "QA10"; // Pick for Tenth H Team
		public const string QA11 = "QA11"; // Pick For Eleventh H Team
		public const string QA12 = "QA12"; // Pick for Twelfth H Team

		public const string Q1 = "Q1"; // Pick for First Pick all the time
		public const string Q2 = "Q2"; // Pick for Second Pick all the time
		public const string Q3 = "Q3"; // Pick for Third Pick all the time
		public const string Q4 = "Q4"; // Pick for 4th Pick all the time

		public const string QHP1 = "QHP1"; //Pick for home prop text 1
		public const string QHP2 = "QHP2"; //Pick for home prop text 1
		public const string QHP3 = "QHP3"; //Pick for home prop text 1

		public const string QAP1 = "QAP1"; //Pick for away prop text 1
		public const string QAP2 = "QAP2"; //Pick for away prop text 1
		public const string QAP3 = "QAP3"; //Pick for away prop text1
	}

	class SoccerPickType
	{
		public const string GOAL = "GOAL";
		public const string GMPR = "GMPR";
		public const string MDPL = "MDPL";
		public const string ATRT = "ATRT";
		public const string DERO = "DERO";
		public const string NOGOL = "NOGOL";
		//End of game type.
		public const string EGMPR = "EGMPR";
		public const string EATRT = "EATRT";
		public const string EDERO = "EDERO";
		public const string SHOT = "SHOT";
		public const string AST = "AST";
		public const string CARD = "CARD";
		public const string OFF = "OFF";
		public const string SAVE = "SAVE";
		public const string CORN = "CORN";
		public const string SHOTOFF = "SHOTOFF";
	}


	public sealed class UserGamePlayType
	{
		public const string DRIVE_PICKS = "DRIVEPICKS";
		public const string PLAY_BY_PLAY = "PLAYBYPLAY";
	}


    public class TeamData
    {
        private String teamName;
        private String teamJesyCode;
        public TeamData()
        {

        }

        public String TeamName { get { return teamName; } set { teamName = value; } }

        public String TeamJessycode { get { return teamJesyCode; } set { teamJesyCode = value; } }

        /// <summary>
        /// Despite its name, this parses a team object with keys "tn" (name) and "tc" (code). Null
        /// input or an empty object gives null.
        /// </summary>
        public static TeamData JSONToPlayerRank(string jsonData)
        {
            TeamData teamData = null;
            // Empty strings are not rejected here, and JSONNode.Parse decides what they produce.
            if (jsonData == null) { return teamData; }
            JSONNode node = JSONNode.Parse(jsonData);
            if (node != null && node.Count > 0)
            {
                teamData = new TeamData();
                teamData.TeamName = node["tn"].Value;
                teamData.teamJesyCode = node["tc"].Value;

            }
            return teamData;
        }

    }

    [Serializable]
    public class GameResultDetails
    {
        public String garsaVikToken;

        public String userGameId; //UserGameId

        public String userName; //UserName

        public String userGameName; //UserGameName

        public String htScore; //HTScore

        public String awtScore; //ATscore

        public String entryFee; //EntryFee

        /// <summary>
		/// Message like congatulations you won the game.
        /// </summary>
        public String msg;

        public String st; //Game Status

        public double ps; //Game Score

        public String cs; //CurrentScore

        public double cscore; //CScore

        public int mlindex;

        public String date; //Date

        public TeamData homeTeamData;
        public TeamData awayTeamData;

        public List<PlayerRank> gr; //GameResultStatus : It will be list of All Result Status
    
        public List<EndGameResult> ge; //GameEventsResult
        public bool isGameHistory;

        public String gpm;

        public String otherUserGameId;


        public GameResultDetails()
        {

        }

      

        public String GarsaVikToken { get { return garsaVikToken; } set { garsaVikToken = value; } }

        public int MLindex    { get { return mlindex; } set { mlindex = value; } }

        public String Date { get { return date; }  set { date = value; }  }

        public String EntryFee { get { return entryFee; }  set { entryFee = value; } }

        public String UserGameId { get { return userGameId; } set { userGameId = value; } }

        public String Username { get { return userName; }   set { userName = value; } }

        public String UserGameName { get { return userGameName; }  set { userGameName = value; } }

        public String HTScore { get { return htScore; } set { htScore = value; } }

        public String ATscore { get { return awtScore; } set { awtScore = value; } }

        public String Msg { get { return msg; }  set { msg = value; }  }

        public String St   { get { return st; } set { st = value; } }

        public double Ps  { get { return ps; } set { ps = value; } }

        public String Cs { get { return cs; }  set { cs = value; }  }

        public double CScore {  get { return cscore;  } set { cscore = value; }  }

        public bool IsGameHistory {   get { return isGameHistory; }   set { isGameHistory = value; } }

        public String Gpm {  get { return gpm; }   set { gpm = value; }  }

        public TeamData HomeTeamData { get { return homeTeamData; }  set { homeTeamData = value; }  }
         
        public TeamData AwayTeamData {  get { return awayTeamData;  }  set { awayTeamData = value; } }

        public List<PlayerRank> Gr { get { return gr; } set { gr = value; } }
        public List<EndGameResult> Ge { get { return ge; } set { ge = value; } }

        public String OtherUserGameId { get { return otherUserGameId; } set { otherUserGameId = value; } }

        /// <summary>
        /// Parses the end-of-game summary: scores, message, team data, the per-player ranking list
        /// (gr) and per-event results (ge).
        /// </summary>
        public static GameResultDetails JSONToGameResultDetails(string jsonStr)
        {
            GameResultDetails gameResult = null;
            if (jsonStr != null)
            {
                gameResult = new GameResultDetails();
                JSONNode node = JSONNode.Parse(jsonStr);

                gameResult.GarsaVikToken = node["garsaVikToken"].Value;

                gameResult.MLindex = node["mlindex"].AsInt;

                gameResult.Date = node["gdate"].Value;
                // "date" overrides "gdate" only when it is present and non-empty, so a payload
                // carrying both keeps "date". A payload with only "gdate" still gets a date.
                if (!String.IsNullOrEmpty(node["date"].Value))
                {
                    gameResult.Date = node["date"].Value;
                }

                gameResult.Username = node["username"].Value;

                gameResult.UserGameId = node["userGameId"].Value;

                gameResult.Msg = node["msg"].Value;

                gameResult.St = node["st"].Value;

                gameResult.Ps = node["ps"].AsDouble;

                gameResult.Cs = node["cs"].Value;

                gameResult.CScore = node["cscore"].AsDouble;

                gameResult.UserGameName = node["gn"].Value;

                gameResult.HTScore = node["htscore"].Value;

                gameResult.ATscore = node["atscore"].Value;

                gameResult.EntryFee = node["entryFee"].Value;
                if (node["hteam"] != null)
                {
                    gameResult.HomeTeamData = TeamData.JSONToPlayerRank(node["hteam"].ToString());
                }
                if (node["ateam"] != null)
                {
                    gameResult.AwayTeamData = TeamData.JSONToPlayerRank(node["ateam"].ToString());
                }
                // "homeTeam" and "awayTeam" are read after "hteam" and "ateam", so when both
                // spellings are sent, the long keys win. This order is the precedence rule.
                if (node["homeTeam"] != null)
                {
                    gameResult.HomeTeamData = TeamData.JSONToPlayerRank(node["homeTeam"].ToString());
                }
                if (node["awayTeam"] != null)
                {
                    gameResult.AwayTeamData = TeamData.JSONToPlayerRank(node["awayTeam"].ToString());
                }
                // node["gr"].Count is checked before AsArray, so an empty array leaves Gr null
                // rather than an empty list. Consumers must handle null.
                if ((node["gr"] != null) && node["gr"].Count > 0)
                {
                    JSONArray result = node["gr"].AsArray;
                    if (result != null && result.Count > 0)
                    {
                        gameResult.Gr = new List<PlayerRank>();
                        foreach (var res in result)
                        {
                            // A null PlayerRank from a bad entry is added as is, so Gr may contain
                            // nulls. Each result keeps its array position.
                            gameResult.Gr.Add(PlayerRank.JSONToPlayerRank(res.ToString()));
                        }
                    }
                }

                // This is the same rule as for gr: an empty or missing "ge" leaves Ge null. Null
                // EndGameResult entries are never produced here, because every entry string is
                // non-null.
                if ((node["ge"] != null) && node["ge"].Count > 0)
                {
                    JSONArray events = node["ge"].AsArray;
                    if ((null != events) && (events.Count > 0))
                    {
                        gameResult.Ge = new List<EndGameResult>();
                        foreach (var eve in events)
                        {
                            gameResult.Ge.Add(EndGameResult.JSONToEndGameResult(eve.ToString()));
                        }
                    }
                }
            }
            return gameResult;
        }
    }

    public class EndGameResult
    {
        private double score; //score


        private String status; //Status
        

        private bool cg;  //ChangeGame
        

        private String utcStartDate;


        private Team homeTeam;  //hometeam object
      

        private Team awayTeam;//awayteam object
        

        public EndGameResult()
        {

        }

        public double Score { get { return score; } set { score = value; } }

        public String Status { get { return status; } set { status = value; } }

        public bool Cg { get { return cg; } set { cg = value; } }

        public String UtcStartDate { get { return utcStartDate; } set { utcStartDate = value; } }

        public Team HomeTeam { get { return homeTeam; } set { homeTeam = value; } }

        public Team AwayTeam { get { return awayTeam; } set { awayTeam = value; } }


        /// <summary>
        /// Only null text is rejected here. Missing keys give defaults: 0 score, false cg, "" for
        /// strings.
        /// </summary>
        public static EndGameResult JSONToEndGameResult(string jsonStr)
        {
            EndGameResult gameEvents = null;
            if (jsonStr != null)
            {
                gameEvents = new EndGameResult();
                JSONNode node = JSONNode.Parse(jsonStr);

                gameEvents.Score = node["score"].AsDouble;
                gameEvents.Status = node["status"].Value;
                gameEvents.Cg = node["cg"].AsBool;
                gameEvents.UtcStartDate = node["utcStartDate"].Value;

                // Team.JSONToTeam is always called, even when the key is absent, because the
                // serialized text of a missing node is passed rather than null.
                gameEvents.homeTeam = Team.JSONToTeam(node["homeTeam"].ToString());
                gameEvents.awayTeam = Team.JSONToTeam(node["awayTeam"].ToString());
            }
            return gameEvents;
        }
    }

    /// <summary>
    /// Response for Pending Plays call.
    /// </summary>
    public class PendingPicksResponse
    {
        private Paging pageDet;
        private List<PendingEvent> events;
        private int pendingCount;
        //Also has list of on deck prefs
        private List<String> odpref; //ODDPrefs		

        public PendingPicksResponse()
        {

        }

        public Paging Page  { get { return pageDet; } set { pageDet = value; } }

        public List<PendingEvent> Events { get { return events; } set { events = value; } }

        public int PendingCount {  get { return pendingCount; } set { pendingCount = value; } }
        /// <summary>
        /// Returns false and adds nothing for null. The list is created lazily, so Events stays
        /// null until the first accepted event.
        /// </summary>
        public bool addEvent(PendingEvent pEvent)
        {
            if (pEvent == null)
            {
                return false;
            }
            if (Events == null)
            {
                Events = new List<PendingEvent>();
            }
            Events.Add(pEvent);
            return true;
        }

        public List<String> OnDeckPref { get { return odpref; } set { odpref = value; } }

        /// <summary>
        /// Rejects null and whitespace-only text; accepted prefs are stored untrimmed.
        /// </summary>
        public bool addOnDeckPref(String pref)
        {
            if (pref == null || pref.Trim().Length <= 0)
            {
                return false;
            }
            if (odpref == null)
            {
                odpref = new List<string>();
            }
            OnDeckPref.Add(pref);
            return true;
        }

        /// <summary>
        /// An empty or null string returns null before parsing. The node overload applies the same
        /// rule to keyless JSON.
        /// </summary>
        public static PendingPicksResponse Parse(String jsonData)
        {
            PendingPicksResponse pPicks = null;
            if (jsonData == null || jsonData.Length <= 0) { return pPicks; }
            return Parse(JSONNode.Parse(jsonData));
        }

        /// <summary>
        /// Returns null for a null or keyless node. Otherwise the response always exists, even when
        /// it has no events.
        /// </summary>
        public static PendingPicksResponse Parse(JSONNode jsonData)
        {
            PendingPicksResponse pPicks = null;
            if (jsonData == null || jsonData.Count <= 0) { return pPicks; }
            pPicks = new PendingPicksResponse();
            // Paging fields are read from the same top-level object as "pending" and "cnt", so the
            // whole node is passed to Paging.
            pPicks.Page = Paging.JSONToPaging(jsonData.ToString());
            if (jsonData["pending"] != null && jsonData["pending"].Count > 0)
            {
                JSONArray pPlays = jsonData["pending"].AsArray;
                foreach (JSONNode pp in pPlays)
                {
                    // addEvent ignores null, so pending entries that are empty or unparsable are
                    // dropped. That keeps Events free of nulls.
                    pPicks.addEvent(PendingEvent.Parse(pp));
                }
            }

            if (jsonData["odpref"] != null && jsonData["odpref"].Count > 0)
            {
                JSONArray odPrefs = jsonData["odpref"].AsArray;
                foreach (JSONNode odPref in odPrefs)
                {
                    // addOnDeckPref drops blank or whitespace-only prefs. Events and prefs are
                    // therefore not index-aligned with the JSON arrays.
                    pPicks.addOnDeckPref(odPref.Value);
                }
            }
            // PendingCount comes from "cnt" and is never taken from Events.Count. The two can
            // differ when the server pages the results.
            pPicks.PendingCount = jsonData["cnt"] != null ? jsonData["cnt"].AsInt : 0;
            return pPicks;
        }
    }

    /// <summary>
    /// This is basically an on deck event
    /// associated with each event is a pref
    /// </summary>
    public class PendingEvent : PlayEvent
    {
        //Actual image name associated with cached picks
        private String pref;
      
        private List<Picks> picks;
       
        public PendingEvent()
        {

        }

        public String Pref { get { return pref; } set { pref = value; } }

        public List<Picks> PendingPicks { get { return picks; } set { picks = value; } }

        /// <summary>
        /// Returns false for null and adds nothing. The list is created lazily, so PendingPicks
        /// stays null until the first accepted pick.
        /// </summary>
        public bool addPick(Picks pick)
        {
            if (pick == null)
            {
                return false;
            }
            if (PendingPicks == null)
            {
                PendingPicks = new List<Picks>();
            }
            PendingPicks.Add(pick);
            return true;
        }

        /// <summary>
        /// The node is round-tripped through text into Picks.JSONToPickResult. Picks that come back
        /// null are not stored, but the list is still created, so PendingPicks can be empty and
        /// non-null.
        /// </summary>
        public bool addPick(JSONNode pick)
        {
            if (pick == null)
            {
                return false;
            }
            if (PendingPicks == null)
            {
                PendingPicks = new List<Picks>();
            }
            Picks p = Picks.JSONToPickResult(pick.ToString());
            if (p != null)
            {
                PendingPicks.Add(p);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Empty input gives null, the same as keyless JSON in the node overload.
        /// </summary>
        public static PendingEvent Parse(String jsonData)
        {
            PendingEvent pevent = null;
            if (jsonData == null || jsonData.Length <= 0) { return pevent; }
            return Parse(JSONNode.Parse(jsonData));
        }

        public static PendingEvent Parse(JSONNode jsonData)
        {
            PendingEvent pevent = null;
            if (jsonData == null || jsonData.Count <= 0) { return pevent; }
            JSONNode node = jsonData;
            // This repeats the guard above it and is always true at this point.
            if (node != null && node.Count > 0)
            {
                pevent = new PendingEvent();
                pevent.Pref = node["pref"].Value;
                // Down uses AsInt, so a missing or non-numeric value becomes 0. The other position
                // fields stay strings.
                pevent.Down = node["down"].AsInt;
                pevent.Pos = node["pos"].Value;
                pevent.Yl = node["yl"].Value;
                pevent.Ytg = node["ytg"].Value;
                pevent.Side = node["side"].Value;

                // A missing "picks" key leaves PendingPicks null. An empty array also leaves it
                // null, because addPick is never reached.
                if (node["picks"] != null)
                {
                    foreach (JSONNode pick in node["picks"].AsArray)
                    {
                        pevent.addPick(pick);
                    }
                }
            }
            return pevent;
        }
    }

    public class PickSpriteAndTextDetail
    {
        public String sn;

        public String bg;

        public String ptn;

        public String ptnExt;

    }
}
