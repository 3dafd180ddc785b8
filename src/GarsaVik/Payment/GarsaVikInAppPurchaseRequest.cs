/*
 * Holds the fields of a purchase request as strings plus one TransactionInfo, set one by one
 * through properties, and turns them into JSON object text through ToJSON. Only fields that are
 * not null appear in the output, so a caller leaves a field out by leaving it null. An empty
 * string is still written.
 */
using SimpleJSON;
namespace GarsaVik.Payment
{
	public class GarsaVikInAppPurchaseRequest
	{
		private string provider;
		private string promocode;
		private string useremail;
		private TransactionInfo txnInfo;
		private string serviceType;
		private string appIdentifier;
		private string gameType;
		/// <summary>
		/// Kept as a string, not a bool, and written as-is under dbpaccepted.
		/// </summary>
		private string isDBPaccepted;
		
		public GarsaVikInAppPurchaseRequest ()
		{}
		
		public string UserEmailID
		{
			get {
				return this.useremail;
			}
			
			set {
				useremail = value;
			}
		}
		
		public string Provider
		{
			get {
				return this.provider;
			}
			
			set {
				provider = value;
			}
		}
		
		public string PromoCode
		{
			get {
				return this.promocode;
			}
			
			set {
				promocode = value;
			}
		}
		
		public TransactionInfo TxnInfo
		{
			get {
				return this.txnInfo;
			}
			
			set {
				txnInfo = value;
			}
		}
		
		public string ServiceType
		{
			get {
				return this.serviceType;
			}
			
			set {
				serviceType = value;
			}
		}
		
		public string AppIdentifier
		{
			get {
				return this.appIdentifier;
			}
			
			set {
				appIdentifier = value;
			}
		}
		
		public string GameType
		{
			get {
				return gameType;
			}
			
			set {
				gameType = value;
			}
		}
		
		public string IsDepositBonusPolicyAccepted
		{
			get {
				return isDBPaccepted;
			}
			
			set {
				isDBPaccepted = value;
			}
		}
		
		/// <summary>
		/// Builds a new JSON object on each read. Some keys differ from the property names:
		/// PromoCode is written as promoCode, IsDepositBonusPolicyAccepted as dbpaccepted, and
		/// TxnInfo as a nested txn entry holding whatever TxnInfo.ToJSON returns.
		/// </summary>
		public string ToJSON
		{
			get {
				JSONNode rootNode = JSONNode.Parse("{}");
				if(useremail != null)
				{
				rootNode.Add("useremail", useremail);
				}
				if(provider != null)
				{
				rootNode.Add("provider", provider);
				}
				if(promocode != null)
				{
				rootNode.Add("promoCode", promocode);
				}
				if(txnInfo != null)
				{
				rootNode.Add("txn",TxnInfo.ToJSON);
				}
				if(serviceType != null)
				{
				rootNode.Add("serviceType", serviceType);
				}
				if(appIdentifier != null)
				{
				rootNode.Add("appIdentifier", appIdentifier);
				}
				if(gameType != null)
				{
				rootNode.Add("gameType", gameType);
				}
				if(IsDepositBonusPolicyAccepted != null)
				{
				rootNode.Add("dbpaccepted", IsDepositBonusPolicyAccepted);
				}
				return rootNode.ToString();
			}
		}		
	}
}
