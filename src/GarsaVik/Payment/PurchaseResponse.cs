/*
 * Turns the JSON body of a purchase reply into plain objects that the payment screens read.
 * JSONToPurchaseResponse parses the text once and hands each sub-object node to the matching
 * class's static Parse, so Wallet, Currency, BalanceData, DepositLimits, OtherAttributes and
 * DisplayInfoMap are built from already-parsed nodes. Each of those classes also has a
 * Parse(string) overload that parses text and then calls its node overload. Where a key is absent
 * the matching property is left null, or 0 or false for numbers and flags. Nothing is validated
 * beyond that, and the objects keep no state apart from the values they were given.
 */
using System.Collections.Generic;

using GarsaVik.Notifications;
using GarsaVik.Auth.Request;

using SimpleJSON;

namespace GarsaVik.Payment
{
    /// <summary>
    /// Holds one parsed purchase reply; every field is filled only by JSONToPurchaseResponse, and
    /// any field whose key was absent stays null.
    /// </summary>
    public class PurchaseResponse
    {
        public string provider;
        private TransactionInfo txnInfo;
        private AlertDialogInfo error;
        private Currency currency;
        private Wallet wallet;
        private List<ProductInfo> productList;
        private string description;
        private string productName;
        private DepositLimits depositLimits;
        private List<Credential> credentials;
        private AlertDialogInfo alert;
        private OtherAttributes otherAttributes;
        private DisplayInfoMap diMap;

        /// <summary>
        /// Public and also wrapped by CoinSaved; the parser writes this field directly, and either
        /// path reaches the same value.
        /// </summary>
        public string coinSaved;
        ProductInfo productPackage;

        public string Provider { get { return provider; } set { provider = value; } }
        public TransactionInfo TxnInfo { get { return txnInfo; } set { txnInfo = value; } }
        public Wallet WalletInfo { get { return wallet; } set { wallet = value; } }
        public Currency CurrencyInfo { get { return currency; } set { currency = value; } }
        public AlertDialogInfo Error { get { return error; } set { error = value; } }
        public AlertDialogInfo Alert { get { return alert; } set { alert = value; } }
        public DepositLimits DpLimits { get { return depositLimits; } set { depositLimits = value; } }
        public List<Credential> Credentials { get { return credentials; } set { credentials = value; } }
        public List<ProductInfo> ProductList { get { return productList; } set { productList = value; } }
        public string Description { get { return description; } set { description = value; } }
        public string ProductName { get { return productName; } set { productName = value; } }
        public OtherAttributes OtherAttribute { get { return otherAttributes; } set { otherAttributes = value; } }
        public string CoinSaved { get { return coinSaved; } set { coinSaved = value; } }
        public DisplayInfoMap DisplayInfo { get { return diMap; } set { diMap = value; } }
        public ProductInfo ProductPackage { get { return productPackage; } set { productPackage = value; } }

        /// <summary>
        /// Returns null for null or empty text, otherwise a new instance even if the JSON holds
        /// none of the expected keys. Each scalar or object key is guarded by a null check, so an
        /// absent key leaves its property null rather than passing a missing node to a nested
        /// Parse.
        /// </summary>
        public static PurchaseResponse JSONToPurchaseResponse(string jsonData)
        {
            PurchaseResponse purchaseResponse = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                purchaseResponse = new PurchaseResponse();

                JSONNode jData = JSONNode.Parse(jsonData);

                purchaseResponse.Provider = (jData["provider"] != null) ?
                                            jData["provider"].Value : null;
                purchaseResponse.TxnInfo = (jData["txn"] != null) ?
                                            TransactionInfo.Parse(jData["txn"]) : null;
                purchaseResponse.WalletInfo = (jData["wallet"] != null) ?
                                            Wallet.Parse(jData["wallet"]) : null;
                purchaseResponse.CurrencyInfo = (jData["currency"] != null) ?
                                            Currency.Parse(jData["currency"]) : null;
                purchaseResponse.Error = (jData["error"] != null) ?
                                            AlertDialogInfo.Parse(jData["error"]) : null;
                purchaseResponse.Alert = (jData["alert"] != null) ?
                                            AlertDialogInfo.Parse(jData["alert"]) : null;
                purchaseResponse.DpLimits = (jData["depositLimits"] != null) ?
                                            DepositLimits.Parse(jData["depositLimits"]) : null;
                purchaseResponse.Description = (jData["description"] != null) ?
                                            jData["description"].Value : null;
                purchaseResponse.ProductName = (jData["productName"] != null) ?
                                            jData["productName"].Value : null;
                purchaseResponse.OtherAttribute = (jData["otherAttributes"] != null) ?
                                            OtherAttributes.Parse(jData["otherAttributes"]) : null;

                // Entries that ProductInfo.Parse rejects are dropped; for example three packages
                // with one unparsable entry give a two-item list. If every entry is rejected, or
                // the array is empty, ProductList stays null rather than becoming an empty list.
                if (jData["packages"] != null)
                {
                    JSONArray packageArray = jData["packages"].AsArray;
                    if (packageArray.Count > 0)
                    {

                        List<ProductInfo> pkgInfo = new List<ProductInfo>();

                        foreach (JSONNode packageInfoNode in packageArray)
                        {
                            // ProductInfo.Parse takes text, so the node is serialised back to a
                            // string here, unlike the node-based Parse calls above.
                            ProductInfo pInfo = ProductInfo.Parse(packageInfoNode.ToString());
                            if (pInfo != null)
                            {
                                pkgInfo.Add(pInfo);
                            }
                        }

                        if (pkgInfo.Count > 0)
                        {
                            purchaseResponse.ProductList = pkgInfo;
                        }
                    }
                }

                // Unlike packages, the credentials list is assigned whenever the array has
                // entries, so if every entry fails to parse the result is an empty list, not null.
                if (jData["crdnls"] != null)
                {
                    JSONArray credsArray = jData["crdnls"].AsArray;
                    if (credsArray.Count > 0)
                    {
                        List<Credential> credentials = new List<Credential>();

                        foreach (JSONNode credNode in credsArray)
                        {
                            Credential tmp_crdnl = Credential.JSONToCredential(credNode.ToString());

                            if (tmp_crdnl != null)
                            {
                                credentials.Add(tmp_crdnl);
                            }
                        }
                        purchaseResponse.Credentials = credentials;
                    }
                }

                purchaseResponse.coinSaved = (jData["coinSaved"] != null) ?
                                            jData["coinSaved"].Value : null;

                // Parsed with the same ProductInfo.Parse as the package list, but stored as a
                // single object.
                purchaseResponse.ProductPackage = (jData["productPackage"] != null) ?
                                            ProductInfo.Parse(jData["productPackage"].ToString()) : null;
                purchaseResponse.DisplayInfo = (jData["displayInfoMap"] != null) ?
                                            DisplayInfoMap.Parse(jData["displayInfoMap"]) : null;
            }
            return purchaseResponse;
        }



    }

    /// <summary>
    /// Code and symbol pair for money amounts; used directly in the reply and again inside Wallet.
    /// </summary>
    public class Currency
    {
        private string code;
        private string symbol;

        public string CurrencyCode { get { return code; } set { code = value; } }
        public string CurrencySymbol { get { return symbol; } set { symbol = value; } }

        /// <summary>
        /// Null or empty text gives null; anything else is parsed and handed to the node overload
        /// below.
        /// </summary>
        public static Currency Parse(string jsonData)
        {
            Currency currency = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode jData = JSONNode.Parse(jsonData);
                currency = Parse(jData);
            }
            return currency;
        }

        /// <summary>
        /// A null node, or one with no children, gives null. Empty or missing code and symbol
        /// values are skipped, so those properties stay null instead of becoming empty strings.
        /// </summary>
        public static Currency Parse(JSONNode jsonData)
        {
            Currency currency = null;
            if (jsonData != null && jsonData.Count > 0)
            {
                currency = new Currency();

                if (!string.IsNullOrEmpty((string)jsonData["code"]))
                {
                    currency.CurrencyCode = jsonData["code"].Value;
                }

                if (!string.IsNullOrEmpty((string)jsonData["symbol"]))
                {
                    currency.CurrencySymbol = jsonData["symbol"].Value;
                }
            }
            return currency;
        }

        /// <summary>
        /// Builds a fresh object on each read and writes only properties that are not null. For
        /// example, a currency with a code but no symbol serialises to an object holding only
        /// "code". Because Parse skips empty strings, parsing and then reading this drops empty
        /// fields.
        /// </summary>
        public JSONNode ToJson
        {
            get
            {
                JSONNode jCurrency = JSONNode.Parse("{}");
                if (CurrencyCode != null) { jCurrency.Add("code", CurrencyCode); }
                if (CurrencySymbol != null) { jCurrency.Add("symbol", CurrencySymbol); }
                return jCurrency;
            }
        }

    }

    /// <summary>
    /// Groups two balances and a currency; built only from the "wallet" node of a purchase reply.
    /// </summary>
    public class Wallet
    {
        private BalanceData chips;
        private BalanceData funds;
        private Currency currency;

        public BalanceData Chips { get { return chips; } set { chips = value; } }
        public BalanceData Funds { get { return funds; } set { funds = value; } }
        public Currency CurrencyInfo { get { return currency; } set { currency = value; } }


        public static Wallet Parse(string jsonData)
        {
            Wallet wallet = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode jData = JSONNode.Parse(jsonData);
                wallet = Parse(jData);
            }
            return wallet;
        }

        /// <summary>
        /// A null or childless node gives null; each of chips, funds and currency stays null when
        /// its key is absent.
        /// </summary>
        public static Wallet Parse(JSONNode jsonData)
        {
            Wallet wallet = null;

            if (jsonData != null && jsonData.Count > 0)
            {
                wallet = new Wallet();
                wallet.Chips = (jsonData["chips"] != null) ? BalanceData.Parse(jsonData["chips"]) : null;
                wallet.Funds = (jsonData["funds"] != null) ? BalanceData.Parse(jsonData["funds"]) : null;
                wallet.CurrencyInfo = (jsonData["currency"] != null) ? Currency.Parse(jsonData["currency"]) : null;
            }

            return wallet;
        }


    }

    /// <summary>
    /// One balance entry: two numeric amounts plus the purchased value, kept as the raw string from
    /// the JSON.
    /// </summary>
    public class BalanceData
    {
        private double bonusBalance;
        private string purchased;
        private double balance;

        public double BonusFundBalance { get { return bonusBalance; } set { bonusBalance = value; } }
        public string ChipsPurchased { get { return purchased; } set { purchased = value; } }
        public double Balance { get { return balance; } set { balance = value; } }

        public static BalanceData Parse(string jsonData)
        {
            BalanceData chipBalance = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode jData = JSONNode.Parse(jsonData);
                chipBalance = Parse(jData);
            }
            return chipBalance;
        }

        /// <summary>
        /// Only purchased is null-checked; the two amounts are read through AsDouble directly from
        /// whatever the node holds for those keys.
        /// </summary>
        public static BalanceData Parse(JSONNode jsonData)
        {
            BalanceData chipBalance = null;

            if (jsonData != null && jsonData.Count > 0)
            {
                chipBalance = new BalanceData();
                chipBalance.bonusBalance = jsonData["bonusBalance"].AsDouble;
                chipBalance.ChipsPurchased = (jsonData["purchased"] != null) ? jsonData["purchased"].Value : null;
                chipBalance.Balance = jsonData["balance"].AsDouble;
            }

            return chipBalance;
        }


    }

    /// <summary>
    /// Deposit permission and amount limits; the min, max and per-day, per-week and per-month
    /// fields are all plain doubles.
    /// </summary>
    public class DepositLimits
    {
        private bool allowed;
        private double limitMin;
        private double limitMax;
        private double perDay;
        private double perWeek;
        private double perMonth;

        public bool Allowed { get { return allowed; } set { allowed = value; } }
        public double DpLimitMin { get { return limitMin; } set { limitMin = value; } }
        public double DpLimitMax { get { return limitMax; } set { limitMax = value; } }
        public double PerDay { get { return perDay; } set { perDay = value; } }
        public double PerWeek { get { return perWeek; } set { perWeek = value; } }
        public double PerMonth { get { return perMonth; } set { perMonth = value; } }

        public static DepositLimits Parse(string jsonData)
        {
            DepositLimits depositLimits = null;

            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode jData = JSONNode.Parse(jsonData);
                depositLimits = Parse(jData);
            }

            return depositLimits;
        }

        /// <summary>
        /// Each value is read only when its text is non-empty; otherwise allowed becomes false and
        /// each limit becomes 0. So a limit sent as 0 and a limit that is missing give the same
        /// result.
        /// </summary>
        public static DepositLimits Parse(JSONNode jsonData)
        {
            DepositLimits depositLimits = null;

            if (jsonData != null && jsonData.Count > 0)
            {
                depositLimits = new DepositLimits();

                depositLimits.Allowed = !string.IsNullOrEmpty((string)jsonData["allowed"]) ? jsonData["allowed"].AsBool : false;
                depositLimits.DpLimitMin = string.IsNullOrEmpty((string)jsonData["limitMin"]) ? 0 : jsonData["limitMin"].AsDouble;
                depositLimits.DpLimitMax = string.IsNullOrEmpty((string)jsonData["limitMax"]) ? 0 : jsonData["limitMax"].AsDouble;
                depositLimits.PerDay = string.IsNullOrEmpty((string)jsonData["perDay"]) ? 0 : jsonData["perDay"].AsDouble;
                depositLimits.PerWeek = string.IsNullOrEmpty((string)jsonData["perWeek"]) ? 0 : jsonData["perWeek"].AsDouble;
                depositLimits.PerMonth = string.IsNullOrEmpty((string)jsonData["perMonth"]) ? 0 : jsonData["perMonth"].AsDouble;

            }

            return depositLimits;
        }


    }

    /// <summary>
    /// Holds a bonus percentage and a flag, both read from the "otherAttributes" node of a purchase
    /// reply.
    /// </summary>
    public class OtherAttributes
    {
        private double bonusPtg;
        private bool bcard;

        public double BonusPercentage { get { return bonusPtg; } set { bonusPtg = value; } }
        public bool IsBusinessCardAllowed { get { return bcard; } set { bcard = value; } }

        public static OtherAttributes Parse(string jsonData)
        {
            OtherAttributes otherAtributes = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode jData = JSONNode.Parse(jsonData);
                otherAtributes = Parse(jData);
            }
            return otherAtributes;
        }

        /// <summary>
        /// bonusPtg falls back to 0 when absent, while bcard is read with AsBool without a presence
        /// check.
        /// </summary>
        public static OtherAttributes Parse(JSONNode jsonData)
        {
            OtherAttributes otherAtributes = null;
            if (jsonData != null && jsonData.Count > 0)
            {
                otherAtributes = new OtherAttributes();
                otherAtributes.BonusPercentage = (jsonData["bonusPtg"] != null) ? jsonData["bonusPtg"].AsDouble : 0;
                otherAtributes.IsBusinessCardAllowed = jsonData["bcard"].AsBool;
            }

            return otherAtributes;
        }
    }

    /// <summary>
    /// Three free-form strings. The package list handler shows arg0 and arg1 together as an offer
    /// head and tail, and arg2 as the description text.
    /// </summary>
    public class DisplayInfoMap
    {
        string arg0;
        string arg1;
        string arg2;

        public string Arg0 { get { return arg0; } set { arg0 = value; } }
        public string Arg1 { get { return arg1; } set { arg1 = value; } }
        public string Arg2 { get { return arg2; } set { arg2 = value; } }

        public static DisplayInfoMap Parse(string jsonData)
        {
            DisplayInfoMap disInfo = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode jData = JSONNode.Parse(jsonData);
                disInfo = Parse(jData);
            }
            return disInfo;
        }

        /// <summary>
        /// A childless node gives null; otherwise each argument that is absent stays null.
        /// </summary>
        public static DisplayInfoMap Parse(JSONNode jsonData)
        {
            DisplayInfoMap disInfo = null;
            if (jsonData != null && jsonData.Count > 0)
            {
                disInfo = new DisplayInfoMap();
                disInfo.Arg0 = (jsonData["arg0"] != null) ? jsonData["arg0"].Value : null;
                disInfo.Arg1 = (jsonData["arg1"] != null) ? jsonData["arg1"].Value : null;
                disInfo.Arg2 = (jsonData["arg2"] != null) ? jsonData["arg2"].Value : null;
            }

            return disInfo;
        }
    }
}
