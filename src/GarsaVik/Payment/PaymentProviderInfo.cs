/*
 * Defines string codes for switching a card option and for the live, sandbox and mock
 * environments, plus the short keys under which such provider settings are looked up.
 */
using UnityEngine;

namespace GarsaVik.Payment
{
	public sealed class PaymentProviderInfo
	{
		public const string DISABLE_CARD_OPTION = "0";
		public const string ENABLE_CARD_OPTION = "1";

		public const string ENVIRONMENT_LIVE = "0";
		public const string ENVIRONMENT_SANDBOX = "1";
		public const string ENVIRONMENT_MOCK = "2";
	}

	public sealed class PaymentProviderInfoKey
	{
		public const string TXN_ENVIRONMENT = "TENV";
		public const string CLIENT_ID = "CID";

	}
}
