/*
 * Fills a TransactionHistoryItem row from a TransactionInfo passed to SetData. The row shows the
 * reference with a leading #, the local date and time, the transaction type with its color, and
 * amounts in either a currency layout or a chips layout. DeInit and Reset do nothing.
 */
using UnityEngine;
using System;
using GarsaVik.Asset;

public class TranactionHistory_Handler : AssetParser {

	public TransactionHistoryItem transactionHistoryItem;

    public override void SetData(MonoBehaviour target, System.Object obj1 = null, System.Object obj2 = null, System.Object obj3 = null)
    {
        // Anything other than an exact TransactionInfo, including null, leaves the row untouched.
        if (obj1 == null || obj1.GetType ()!= typeof (GarsaVik.Payment.TransactionInfo)) {
            return;
        }

        GarsaVik.Payment.TransactionInfo txnInfo = obj1 as GarsaVik.Payment.TransactionInfo;
		// An empty or null reference shows nothing rather than a lone #.
		transactionHistoryItem._RefId.text = txnInfo.TxnRefId == null || txnInfo.TxnRefId.Length <= 0 ? string.Empty : "#" + txnInfo.TxnRefId;
		// TxnDate is read as a long and converted from UTC to local time; long.Parse throws on
		// null or non-numeric text. The time label gets the short time followed by the local
		// standard time zone name.
		System.DateTime date = PickitUtils.ConvertUTCToLocalTime(long.Parse (txnInfo.TxnDate));
		transactionHistoryItem._Date.text = date.ToString ("dd MMM yyyy");
		transactionHistoryItem._Time.text = date.ToShortTimeString() + " " + System.TimeZone.CurrentTimeZone.StandardName;

		transactionHistoryItem._TransactionType.text = txnInfo.TxnType == null || txnInfo.TxnType.Length <= 0 ? string.Empty : txnInfo.TxnType;
		// The two lists split the types into two colors, applied to both the type and amount
		// labels; unlisted types keep their existing colors.
		if (txnInfo.TxnType != null && (txnInfo.TxnType.Equals ("RE-BUY") || txnInfo.TxnType.Equals ("ENTRY FEE") || txnInfo.TxnType.Equals ("WITHDRAWAL") || txnInfo.TxnType.Equals ("WITHDRAWAL PENDING"))) {
			transactionHistoryItem._TransactionType.color = PickitUtils.HexToColor("EA0204");
			transactionHistoryItem._BonusAmount.color = PickitUtils.HexToColor("EA0204");
		} else  if (txnInfo.TxnType != null && (txnInfo.TxnType.Equals ("CHIP PURCHASE") || txnInfo.TxnType.Equals ("REFUNDED") || txnInfo.TxnType.Equals ("DEPOSIT") || txnInfo.TxnType.Equals ("WITHDRAWAL CANCELLED") || txnInfo.TxnType.Equals ("WINNINGS"))) {
			transactionHistoryItem._TransactionType.color = PickitUtils.HexToColor("08C121");
			transactionHistoryItem._BonusAmount.color = PickitUtils.HexToColor("08C121");;
		}

		// With a currency symbol, both amounts get two decimals and the symbol prefix. The layout
		// objects are null-checked before they are toggled.
		if (txnInfo.CurrencyInfo.CurrencySymbol != null)
		{
			if (transactionHistoryItem._CurrencyType != null) {
				transactionHistoryItem._CurrencyType.SetActive (true);
			}
			if (transactionHistoryItem._ChipsType != null) {
				transactionHistoryItem._ChipsType.SetActive (false);
			}
			transactionHistoryItem._CurrencyBalance.text = txnInfo.CurrencyInfo.CurrencySymbol + PickitUtils.ConvertWesternWithTwodigitDecimal (Convert.ToDouble(txnInfo.TxnWalletBalance));
			transactionHistoryItem._CurrencySymbol.text = txnInfo.CurrencyInfo.CurrencySymbol;
			transactionHistoryItem._BonusAmount.text = txnInfo.CurrencyInfo.CurrencySymbol + PickitUtils.ConvertWesternWithTwodigitDecimal (Convert.ToDouble(txnInfo.TxnAmount));
		}
		else
		{
			// In the chips layout every object is null-checked, and amounts use
			// ConvertWesternFormat instead of the two-decimal formatter.
			if (transactionHistoryItem._ChipsType != null) {
				transactionHistoryItem._ChipsType.SetActive (true);
			}
			if (transactionHistoryItem._CurrencyType != null) {
				transactionHistoryItem._CurrencyType.SetActive (false);
			}
			if (transactionHistoryItem._BonusAmount != null) {
				transactionHistoryItem._BonusAmount.text = txnInfo.CurrencyInfo.CurrencySymbol == null ? PickitUtils.ConvertWesternFormat (Convert.ToDouble (txnInfo.TxnAmount)) : (txnInfo.CurrencyInfo.CurrencySymbol + PickitUtils.ConvertWesternFormat (Convert.ToDouble (txnInfo.TxnAmount)));
			}
			if (transactionHistoryItem._ChipBalance != null) {
				transactionHistoryItem._ChipBalance.text = PickitUtils.ConvertWesternFormat (Convert.ToDouble (txnInfo.TxnWalletBalance));
			}
		}
    }

	public override void DeInit ()
	{

	}
	public override void Reset ()
	{
	}
}
