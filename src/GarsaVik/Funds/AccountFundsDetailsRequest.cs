using System;
using SimpleJSON;

namespace GarsaVik.Funds
{
	/// <summary>
	/// Fields that are left null are left out of the JSON instead of being sent as null.
	/// </summary>
	public class AccountFundsDetailsRequest
	{
		private String garsaVikToken;
		private String cwm; //Withdraw method
		private String atw;
		private WithdrawDetails wdrawDetails;

		/// <summary>
		/// Initializes a new instance of the <see cref="GarsaVik.Funds.AccountFundsDetailsRequest"/> class.
		/// </summary>
		public AccountFundsDetailsRequest ()
		{
			
		}

		#region Getters/Setters

		public string GarsavikToken
		{
			get
			{
				return garsaVikToken;
			}
			set
			{
				garsaVikToken = value;
			}
		}

		public string WithdrawMethod
		{
			get
			{
				return cwm;
			}
			set
			{
				cwm = value;
			}
		}
		public string AmountToWithdraw
		{
			get
			{
				return atw;
			}
			set
			{
				atw = value;
			}
		}
        public WithdrawDetails WDrawDetails
        {
            get
            {
                return wdrawDetails;
            }
            set
            {
                wdrawDetails = value;
            }
        }
		#endregion

		/// <summary>
		/// Gets to JSON.
		/// </summary>
		/// <value>To JSON.</value>
		public string ToJSON
		{
			get
			{
				// Keys must stay garsaVikToken, cwm, atw and wtddetails, since these are the wire
				// names the server sees.
				JSONNode data  = JSON.Parse ("{}");

			 	if (garsaVikToken != null)
					data.Add ("garsaVikToken", GarsavikToken);

			 	if (cwm != null)
					data.Add ("cwm", WithdrawMethod);

			 	if (atw != null)
					data.Add ("atw", AmountToWithdraw);

                if (wdrawDetails != null)
                    data.Add ("wtddetails",WDrawDetails.ToJSON);                

				return data.ToString ();
			}
		}
	}
}
