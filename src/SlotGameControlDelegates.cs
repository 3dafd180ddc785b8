		/// <summary>
		/// Slot control callbacks for payline choice and spin requests.
		/// </summary>
		public delegate void ShowPaylineDelegate(int payline);

		/// <summary>
		/// count defaults to 1 when omitted.
		/// </summary>
		public delegate void SpinRequestDelegate(bool isSpin, int count = 1);
