/*
 * Fills one transaction-history row from a TransactionInfo: reference, local date and time, type,
 * amount and wallet balance, using either a currency layout or a chips layout.
 */
using UnityEngine;

public class AssetFilling_TransactionHistoryItems : MonoBehaviour {

    public UILabel _RefId;
    public UILabel _Date;
    public UILabel _Time;
    public UILabel _TransactionType;

    public UILabel _BonusAmount;
	public UILabel _ChipBalance;
	public UILabel _CurrencyBalance;
	public UILabel _CurrencySymbol;

	public GameObject _ChipsType;
	public GameObject _CurrencyType;

    public void SetDate(GarsaVik.Payment.TransactionInfo info)
    {
        _RefId.text = info.TxnRefId == null || info.TxnRefId.Length <= 0 ? string.Empty : "#" + info.TxnRefId;
        // TxnDate is parsed with long.Parse, so null or non-numeric text throws and leaves the
        // rest of the row unfilled.
        System.DateTime date = PickitUtils.ConvertUTCToLocalTime(long.Parse (info.TxnDate));
		_Date.text = date.ToString ("dd MMM yyyy");
		_Time.text = date.ToShortTimeString() + " " + System.TimeZone.CurrentTimeZone.StandardName;

        _TransactionType.text = info.TxnType == null || info.TxnType.Length <= 0 ? string.Empty : info.TxnType;
		// Types in the first list get one color and types in the second list get another; both the
		// type and amount labels are colored. Any other type keeps the labels' existing colors.
		if (info.TxnType != null && (info.TxnType.Equals ("RE-BUY") || info.TxnType.Equals ("ENTRY FEE") || info.TxnType.Equals ("WITHDRAWAL") || info.TxnType.Equals ("WITHDRAWAL PENDING"))) {
			_TransactionType.color = PickitUtils.HexToColor("EA0204");
			_BonusAmount.color = PickitUtils.HexToColor("EA0204");
		} else  if (info.TxnType != null && (info.TxnType.Equals ("CHIP PURCHASE") || info.TxnType.Equals ("REFUNDED") || info.TxnType.Equals ("DEPOSIT") || info.TxnType.Equals ("WITHDRAWAL CANCELLED") || info.TxnType.Equals ("WINNINGS"))) {
			_TransactionType.color = PickitUtils.HexToColor("08C121");
			_BonusAmount.color = PickitUtils.HexToColor("08C121");;
		}
        
        // A currency symbol selects the currency layout, with two-decimal amounts prefixed by the
        // symbol. Without a symbol, the row shows chip amounts in the western number format and no
        // symbol.
        if (info.CurrencyInfo.CurrencySymbol != null)
        {
			_CurrencyType.SetActive(true);
			_ChipsType.SetActive(false);
			_CurrencyBalance.text = info.CurrencyInfo.CurrencySymbol + PickitUtils.ConvertWesternWithTwodigitDecimal (System.Convert.ToDouble(info.TxnWalletBalance));
			_CurrencySymbol.text = info.CurrencyInfo.CurrencySymbol;
            _BonusAmount.text = info.CurrencyInfo.CurrencySymbol + PickitUtils.ConvertWesternWithTwodigitDecimal (System.Convert.ToDouble(info.TxnAmount));
        }
        else
        {
			_ChipsType.SetActive(true);
			_CurrencyType.SetActive(false);
			_BonusAmount.text = PickitUtils.ConvertWesternFormat(System.Convert.ToDouble(info.TxnAmount));
			_ChipBalance.text = PickitUtils.ConvertWesternFormat(System.Convert.ToDouble(info.TxnWalletBalance));
        }
    }
}
