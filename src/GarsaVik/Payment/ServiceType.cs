/*
 * Short service codes, one for payment and one for joining a game.
 */
using UnityEngine;

namespace GarsaVik.Payment
{
	public class ServiceType
	{
		public const string Payment = "PAY";
		public const string GameJoin = "CSTR";
	}
}
