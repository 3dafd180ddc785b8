using System.Xml.Serialization;
using SimpleJSON;

using System;



namespace GarsaVik.Payment
{
	/// <summary>
	/// Provider configration.
	/// </summary>
	public class ProviderConfigration
	{
		private string provider;
		private bool cc;
		private string env;
		private string secretKey;
		private string rurl;

		/// <summary>
		/// Gets or sets the provider.
		/// </summary>
		/// <value>The provider.</value>
		public string Provider {
			get { return provider; }
			set { provider = value; }
		}

		/// <summary>
		/// Gets or sets the cc.
		/// </summary>
		/// <value>The cc.</value>
		public bool CreditCard {
			get { return cc; }
			set { cc = value; }
		}

		/// <summary>
		/// Gets or sets the env.
		/// </summary>
		/// <value>The env.</value>
		public string Environment {
			get { return env; }
			set { env = value; }
		}

		/// <summary>
		/// Gets or sets the secret key.
		/// </summary>
		/// <value>The secret key.</value>
		public string SecretKey {
			get { return secretKey; }
			set { secretKey = value; }
		}

		/// <summary>
		/// Gets or sets the redirection UR.
		/// </summary>
		/// <value>The redirection UR.</value>
		public string RedirectionURL {
			get { return rurl; }
			set { rurl = value; }
		}
	}
}
