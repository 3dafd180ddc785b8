/*
 * Plain holder for hourly bonus data, filled by JSONtoHourlyBonus from a JSON reply whose fields
 * sit inside a nested hourlyBonus object.
 */
using SimpleJSON;

namespace GarsaVik.BonusRewardService{
	public class HourlyBonusInfo
	{
		private int timerUntilNextBonus;
		private string status;
		private string startTime;
		private double chipsBase;
		private int userlvl;
		private int vipTier;
		private double chipsOffered;

		private BalanceInfo chipsInfo;



		public BalanceInfo ChipsInfo {
			get {
				return chipsInfo;
			}
			set {
				chipsInfo = value;
			}
		}

		public double ChipsBase {
			get {
				return chipsBase;
			}
			set {
				chipsBase = value;
			}
		}

		public int UserLvl {
			get {
				return userlvl;
			}
			set {
				userlvl = value;
			}
		}

		public int VipTier {
			get {
				return vipTier;
			}
			set {
				vipTier = value;
			}
		}
		public double ChipsOffered {
			get {
				return chipsOffered;
			}
			set {
				chipsOffered = value;
			}
		}

		public int TimeUntilNextBonus {
			get {
				return this.timerUntilNextBonus;
			}
			set {
				timerUntilNextBonus = value;
			}
		}

		public string Status {
			get {
				return this.status;
			}
			set {
				status = value;
			}
		}

		public string StartTime {
			get {
				return this.startTime;
			}
			set {
				startTime = value;
			}
		}

		public static HourlyBonusInfo JSONtoHourlyBonus (string JSONData)
		{
			HourlyBonusInfo nBonusInfo = null;
			// A null string returns null, as does a parse that yields no node or one with no
			// top-level entries.
			if (JSONData == null) {
				return nBonusInfo;
			}
			JSONNode node = JSONNode.Parse (JSONData);
			if (node != null && node.Count > 0) {
				nBonusInfo = new HourlyBonusInfo ();
				// Every field is read from the nested hourlyBonus object, not the top level; the
				// timerValue key feeds TimeUntilNextBonus.
				nBonusInfo.TimeUntilNextBonus = node ["hourlyBonus"] ["timerValue"].AsInt;
				nBonusInfo.Status = node ["hourlyBonus"] ["status"].Value;
				nBonusInfo.StartTime = node ["hourlyBonus"] ["startTime"].Value;
				nBonusInfo.ChipsBase = node ["hourlyBonus"] ["coins"].AsDouble;
				nBonusInfo.UserLvl = node ["hourlyBonus"] ["userLevel"].AsInt;
				// Unlike DailyBonusInfo, VipTier is read here as an int rather than a double.
				nBonusInfo.VipTier = node ["hourlyBonus"] ["vipTier"].AsInt;
				nBonusInfo.ChipsOffered = node ["hourlyBonus"] ["coinsOffered"].AsDouble;
				// The nested chips object is turned back into text and parsed separately by
				// BalanceInfo.ToJson.
				nBonusInfo.ChipsInfo = BalanceInfo.ToJson (node ["hourlyBonus"] ["chips"].ToString ());
			}
			return nBonusInfo;
		}
	}
}
