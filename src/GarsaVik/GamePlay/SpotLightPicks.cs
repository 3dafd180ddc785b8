/*
 * Base for the picks responses. JSONToSpotLightPicks fills the shared event header, teams, message
 * and paging data, and subclasses call it on their new instance before reading their own arrays.
 */
using SimpleJSON;
using GarsaVik.GameData;
namespace GarsaVik.GamePlay
{
	public class SpotLightPicks
	{
		public string pc;
		public string eventId;
		public Team homeTeam;
		public Team awayTeam;
		public string utcStartDate;
		public int total;
		public int fromIndx;
		public int toIndx;
		public string message;
		private PageData mPageData;

		public string Pc {
			get {
				return pc;
			}
			set {
				pc = value;
			}
		}
		public string EventId {
			get {
				return eventId;
			}
			set {
				eventId = value;
			}
		}
		public Team HomeTeam {
			get {
				return homeTeam;
			}
			set {
				homeTeam = value;
			}
		}
		public Team AwayTeam {
			get {
				return awayTeam;
			}
			set {
				awayTeam = value;
			}
		}
		public string UTCStartDate {
			get {
				return utcStartDate;
			}
			set {
				utcStartDate = value;
			}
		}
		public PageData PageData {
			get {
				return mPageData;
			}
			set {
				mPageData = value;
			}
		}
		public string Message {
			get {
				return message;
			}
			set {
				message = value;
			}
		}

		/// <summary>
		/// Writes into this instance and does nothing for null input or an empty object. The public
		/// total, fromIndx and toIndx fields are not written here; paging values come from
		/// PageData.JsonToPageData run over the whole document.
		/// </summary>
		protected void JSONToSpotLightPicks(string jsonData)
		{
			if (jsonData == null)
			{
				return;
			}
			JSONNode jSONNode = JSONNode.Parse(jsonData);
			if (jSONNode != null && jSONNode.Count > 0)
			{
				// global:: names the PageData type rather than the property of the same name.
				this.PageData = (global::PageData.JsonToPageData(jsonData));
				if (jSONNode["pc"] != null)
				{
					this.Pc = jSONNode["pc"].Value;
				}
				if (jSONNode["eventId"] != null)
				{
					this.EventId = jSONNode["eventId"].Value;
				}
				if (jSONNode["utcStartDate"] != null)
				{
					this.UTCStartDate = jSONNode["utcStartDate"].Value;
				}
				if (jSONNode["homeTeam"] != null)
				{
					this.HomeTeam = Team.JSONToTeam(jSONNode["homeTeam"].ToString());
				}
				if (jSONNode["awayTeam"] != null)
				{
					this.AwayTeam = Team.JSONToTeam(jSONNode["awayTeam"].ToString());
				}
				if (jSONNode["message"] != null)
				{
					this.Message = jSONNode["message"].Value;
				}
			}
		}
	}
}
