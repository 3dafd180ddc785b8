/*
 * Fixed custom-scheme callback URLs for complete, cancel and home, in two families with different
 * schemes. The second family, used by the Payment and Registration properties, also covers
 * registration outcomes.
 */
namespace GarsaVik.Payment
{
	public class WebCallbackURL
	{
		public WebCallbackURL ()
		{
		}

		public static string Complete {
			get { return "com.garsavik://complete"; }
		}

		public static string Cancel {
			get { return "com.garsavik://cancel"; }
		}

		public static string Home {
			get { return "com.garsavik://home"; }
		}

		/// <summary>
		/// The payment and registration URLs share one scheme and differ only in host, such as
		/// complete versus regcomplete.
		/// </summary>
		public static string PaymentComplete {
			get { return "com.garsavik.purchase://complete"; }
		}

		public static string PaymentCancel {
			get { return "com.garsavik.purchase://cancel"; }
		}

		public static string PaymentHome {
			get { return "com.garsavik.purchase://home"; }
		}

		public static string RegistrationComplete {
			get { return "com.garsavik.purchase://regcomplete"; }
		}

		public static string RegistrationCancel {
			get { return "com.garsavik.purchase://regcancel"; }
		}

		public static string RegistrationHome {
			get { return "com.garsavik.purchase://reghome"; }
		}
	}
}
