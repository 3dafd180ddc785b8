/*
 * Widgets for one transaction row: reference, date, time, type and balance labels, plus _ChipsType
 * and _CurrencyType objects alongside the chip and currency balance labels.
 */
using System;
using UnityEngine;

namespace GarsaVik.Asset
{
	[Serializable]
	public struct TransactionHistoryItem
	{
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
		


	}
}
