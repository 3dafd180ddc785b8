/*
 * Plain holder for one daily bonus reply, filled by JSONToDailyBonus from a JSON string.
 */
using SimpleJSON;

namespace GarsaVik.BonusRewardService
{
	public class DailyBonusInfo
	{
		private double chipsBase;

		private string conseqDays;

		private int userlvl;

		private double vipTier;

		private double chipsOffered;

		private BalanceInfo chipsInfo;

		private string vipTierVal;

		public string VipTierValue {
			get {
				return vipTierVal;
			}
			set {
				vipTierVal = value;
			}
		}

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

		public string ConseqDays {
			get {
				return conseqDays;
			}
			set {
				conseqDays = value;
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

		public double VipTier {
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


		public static DailyBonusInfo JSONToDailyBonus (string jsonData)
		{
			DailyBonusInfo dailyBonusInfo = null;
			// A null string returns null, as does a parse that yields no node or an empty one, so
			// callers must check the result.
			if (jsonData == null) {
				return dailyBonusInfo;
			}
			JSONNode node = JSONNode.Parse (jsonData);
			if (node != null && node.Count > 0) {
				dailyBonusInfo = new DailyBonusInfo ();
				dailyBonusInfo.ChipsBase = node ["coins"].AsDouble;
				// consecutiveDays is kept as its raw string; DailyBonusPopupHandler parses it to
				// an integer later.
				dailyBonusInfo.ConseqDays = node ["consecutiveDays"].Value;
				dailyBonusInfo.UserLvl = node ["userLevel"].AsInt;
				// vipTier is read as a double, and the popup treats only 0 as non-VIP.
				dailyBonusInfo.VipTier = node ["vipTier"].AsDouble;
				dailyBonusInfo.ChipsOffered = node ["coinsOffered"].AsDouble;
				// The nested chips object is turned back into text and parsed separately by
				// BalanceInfo.ToJson.
				dailyBonusInfo.ChipsInfo = BalanceInfo.ToJson (node ["chips"].ToString ());
				dailyBonusInfo.VipTierValue = node ["vipTierVal"].Value;
			}
			return dailyBonusInfo;
		}
	}
}
