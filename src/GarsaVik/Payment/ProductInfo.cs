/*
 * A mutable product record whose fields are all strings except the enabled flag. Parse fills it
 * from JSON using fixed camelCase keys, some of which differ from the property names. Copy merges
 * another instance into this one, taking every field but skipping source strings that are null or
 * empty, so it works as a merge rather than a plain clone. ProductManager stores products through
 * Copy, so that skipping rule decides what ends up in its catalogue.
 */
using System;

using SimpleJSON;

namespace GarsaVik.Payment
{
	/// **************************** Product or SKU
	public class ProductInfo
	{
		private string productId;
		private string chipValue;
		private string chipValueStr;
		private string description;
		private string price;
		/// <summary>
		/// Holds the value of the "assertUrl" JSON key.
		/// </summary>
		private string assert;
		private string type;
		private string bonus;
		/// <summary>
		/// The only non-string field; Parse defaults it to false and Copy always overwrites it.
		/// </summary>
		private bool enabled;

		private string orgchipvalue;
		private string orgchipvalueStr;
		private string productname;
		private string orgprice;
		private string focus;
		private string bgtype;
		private string packagetype;
		private string valueaddedstr;
		private string pridisName;
		private string provider;
		private string fundType;
		private string orgProductId;
		private string cvAddedStr;
		private string pvAddedStr1;
		private string pvAddedStr2;

		/// <summary>
		/// Parse never fills this; it is set through Copy or ProductManager's update methods.
		/// </summary>
		private string title;
		/// <summary>
		/// ProductManager sets this in SetInstanceIdToPackage, uses it as a key in its instance map
		/// and looks up a scene GameObject by this name in RemovePackage.
		/// </summary>
		private string instanceId;


		/// <summary>
		/// Kept as a string rather than a bool; Parse does not read it, so only Copy or a setter
		/// fills it.
		/// </summary>
		private string isDBPaccepted;

		public string ProductId {
			get { return productId; }
			set { productId = value;  }
		}

		public string ChipValue {
			get { return chipValue; }
			set { chipValue = value; }
		}

		public string Title {
			get { return title; }
			set { title = value; }
		}

		public string ChipValueString {
			get { return chipValueStr; }
			set { chipValueStr = value; }
		}

		public string Description {
			get { return description; }
			set { description = value;  }
		}

		public string Price {
			get { return price; }
			set { price = value; }
		}

		public string Assert {
			get { return assert; }
			set { assert = value; }
		}	

		public string InstanceId {
			get { return instanceId; }
			set { instanceId = value; }
		}

		public string Type {
			get { return type; }
			set { type = value; }
		}

		public string Bonus {
			get { return bonus; }
			set { bonus = value; }
		}

		public bool IsEnabled {
			get { return enabled; }
			set { this.enabled = value; }
		}

		public string IsDepositBonusPolicyAccepted {
			get { return isDBPaccepted; }
			set { isDBPaccepted = value;  }
		}


		public string ProductName {
			get { return productname; }
			set { productname = value; }
		}

		public string Orgchipvalue {
			get { return orgchipvalue; }
			set { orgchipvalue = value; }
		}

		public string OrgchipvalueStr {
			get { return orgchipvalueStr; }
			set { orgchipvalueStr = value;  }
		}

		public string Orgprice {
			get { return orgprice; }
			set { orgprice = value; }
		}

		public string Focus {
			get { return focus; }
			set { focus = value; }
		}

		public string Bgtype {
			get { return bgtype; }
			set { bgtype = value; }
		}

		public string Packagetype {
			get { return packagetype; }
			set { packagetype = value;  }
		}

		public string Valueaddedstr {
			get { return valueaddedstr; }
			set { valueaddedstr = value;  }
		}

		public string PriceDiscount {
			get { return pridisName; }
			set { pridisName = value; }
		}

		public string Provider {
			get { return provider; }
			set { provider = value;  }
		}

		public string FundType {
			get { return fundType; }
			set { fundType = value; }
		}

		public string OrgProductId {
			get { return orgProductId; }
			set { orgProductId = value; }
		}

		public string CvAddedStr {
			get { return cvAddedStr;  }
			set { cvAddedStr = value; }
		}

		public string PvAddedStr1 {
			get { return pvAddedStr1; }
			set { pvAddedStr1 = value; }
		}

		public string PvAddedStr2 {
			get { return pvAddedStr2; }
			set { pvAddedStr2 = value;  }
		}


		/// <summary>
		/// String codes for the Packagetype field; FREE maps to "CHIPS" and PRICEDISCOUNT to
		/// "PRIDIS".
		/// </summary>
		public class PacakageType {
			public const string DEFAULT = "DEFAULT"; 
			public const string PRICEDISCOUNT = "PRIDIS"; 
			public const string FREE = "CHIPS"; 
		}
		public const string CUSTOM_PRODUCT_ID = "CUSTOM";

		/// <summary>
		/// Parses a product from a JSON string.
		/// </summary>
		/// <param name="jsonData"></param>
		public static ProductInfo Parse (string jsonData) {
			ProductInfo info = null;
			// A null or empty string returns null without parsing anything.
			if (jsonData != null && jsonData.Length > 0) {
				JSONNode jNode = JSONNode.Parse (jsonData);
				info = ProductInfo.Parse (jNode);
			}
			return info;
		}

		/// <summary>
		/// Parses a product from a JSON node.
		/// "bgType" falls back to "0" when missing; other missing fields stay null.
		/// </summary>
		/// <param name="jsonData"></param>
		public static ProductInfo Parse (JSONNode jsonData) {
			ProductInfo info = null;
			// A node with no children, such as "{}", also returns null rather than an empty
			// product.
			if (jsonData != null && jsonData.Count > 0) {
				info = new ProductInfo ();
				// The null comparison sends a missing key to the fallback value; present keys are
				// read as text with Value.
				info.ProductId = (jsonData ["productId"] == null ? null : jsonData ["productId"].Value);
				info.ProductName = (jsonData ["productName"] == null ? null : jsonData ["productName"].Value);

				info.ChipValue = (jsonData ["chipValue"] == null ? null : jsonData ["chipValue"].Value);
				info.ChipValueString = (jsonData ["chipValueStr"] == null ? null : jsonData ["chipValueStr"].Value);
				
				// The JSON key "assertUrl" fills Assert.
				info.Assert = (jsonData ["assertUrl"] == null ? null : jsonData ["assertUrl"].Value);
				info.Price = (jsonData ["price"] == null ? null : jsonData ["price"].Value);

				info.Provider = (jsonData ["provider"] == null ? null : jsonData ["provider"].Value);
				info.FundType = (jsonData ["fundType"] == null ? null : jsonData ["fundType"].Value);
				info.Packagetype = (jsonData ["packageType"] == null ? null : jsonData ["packageType"].Value);
				// A missing "enabled" key gives false; a present one goes through AsBool.
				info.IsEnabled = (jsonData ["enabled"] == null ? false : jsonData ["enabled"].AsBool);
				
				info.Bonus = (jsonData ["bonus"] == null ? null : jsonData ["bonus"].Value);
				// The JSON key "desc" fills Description.
				info.Description = (jsonData ["desc"] == null ? null : jsonData ["desc"].Value);
				info.Orgchipvalue = (jsonData ["orgChipValue"] == null ? null : jsonData ["orgChipValue"].Value);

				info.OrgchipvalueStr = (jsonData ["orgChipValueStr"] == null ? null : jsonData ["orgChipValueStr"].Value);
				info.Orgprice = (jsonData ["orgPrice"] == null ? null : jsonData ["orgPrice"].Value);
				info.Focus = (jsonData ["focus"] == null ? null : jsonData ["focus"].Value);
				// bgType is the only string with a non-null fallback: a missing key gives "0".
				info.Bgtype = (jsonData ["bgType"] == null ? "0" : jsonData ["bgType"].Value);
				info.Valueaddedstr = (jsonData ["valueAddedStr"] == null ? null : jsonData ["valueAddedStr"].Value);
				// The JSON key "priDisName" fills PriceDiscount.
				info.PriceDiscount = (jsonData ["priDisName"] == null ? null : jsonData ["priDisName"].Value);
				info.OrgProductId = (jsonData ["orgProductId"] == null ? null : jsonData ["orgProductId"].Value);

				info.CvAddedStr = (jsonData ["cvAddedStr"] == null ? null : jsonData ["cvAddedStr"].Value);
				info.PvAddedStr1 = (jsonData ["pvAddedStr1"] == null ? null : jsonData ["pvAddedStr1"].Value);
				info.PvAddedStr2 = (jsonData ["pvAddedStr2"] == null ? null : jsonData ["pvAddedStr2"].Value);
			}
			return info;
		}

		/// <summary>
		/// copy This instance to.
		/// </summary>
		/// <param name="pInfo">P info.</param>
		public void Copy(ProductInfo pInfo) {
			// A null source leaves this instance unchanged.
			if (pInfo != null) {
				// Each string field is copied only when the source value is non-empty, so null or
				// "" never clears a value already here; example: this.Price "4.99" and pInfo.Price
				// "" keeps "4.99".
				if (!string.IsNullOrEmpty (pInfo.ProductId)) {
					this.ProductId = pInfo.ProductId;
				}
				
				if (!string.IsNullOrEmpty (pInfo.ChipValue)) {
					this.ChipValue = pInfo.ChipValue;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Title)) {
					this.Title = pInfo.Title;
				}

				if (!string.IsNullOrEmpty (pInfo.ProductName)) {
					this.ProductName = pInfo.ProductName;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Description)) {
					this.Description = pInfo.Description;
				}

				if (!string.IsNullOrEmpty (pInfo.Price)) {
					this.Price = pInfo.Price;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Assert)) {
					this.Assert = pInfo.Assert;
				}
				
				if (!string.IsNullOrEmpty (pInfo.InstanceId)) {
					this.InstanceId = pInfo.InstanceId;
				}

				if (!string.IsNullOrEmpty (pInfo.Type)) {
					this.Type = pInfo.Type;
				}

				if (!string.IsNullOrEmpty (pInfo.Bonus)) {
					this.Bonus = pInfo.Bonus;
				}
				
				if (!string.IsNullOrEmpty (pInfo.ChipValueString)) {
					this.ChipValueString = pInfo.ChipValueString;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Orgchipvalue)) {
					this.Orgchipvalue = pInfo.Orgchipvalue;
				}
				
				if (!string.IsNullOrEmpty (pInfo.OrgchipvalueStr)) {
					this.OrgchipvalueStr = pInfo.OrgchipvalueStr;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Orgprice)) {
					this.Orgprice = pInfo.Orgprice;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Focus)) {
					this.Focus = pInfo.Focus;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Bgtype)) {
					this.Bgtype = pInfo.Bgtype;
				}

				if (!string.IsNullOrEmpty (pInfo.Packagetype)) {
					this.Packagetype = pInfo.Packagetype;
				}

				if (!string.IsNullOrEmpty (pInfo.Valueaddedstr)) {
					this.Valueaddedstr = pInfo.Valueaddedstr;
				}

				if (!string.IsNullOrEmpty (pInfo.PriceDiscount)) {
					this.PriceDiscount = pInfo.PriceDiscount;
				}

				// IsEnabled has no empty state, so it is taken from the source every time, even
				// when false.
				this.IsEnabled = pInfo.IsEnabled;

				if (!string.IsNullOrEmpty (pInfo.IsDepositBonusPolicyAccepted)) {
					this.IsDepositBonusPolicyAccepted = pInfo.IsDepositBonusPolicyAccepted;
				}

				if (!string.IsNullOrEmpty (pInfo.Provider)) {
					this.Provider = pInfo.Provider;
				}
				
				if (!string.IsNullOrEmpty (pInfo.FundType)) {
					this.FundType = pInfo.FundType;
				}
				
				if (!string.IsNullOrEmpty (pInfo.Orgprice)) {
					this.Orgprice = pInfo.Orgprice;
				}

				if (!string.IsNullOrEmpty (pInfo.OrgProductId)) {
					this.OrgProductId = pInfo.OrgProductId;
				}
				
				if (!string.IsNullOrEmpty (pInfo.CvAddedStr)) {
					this.CvAddedStr = pInfo.CvAddedStr;
				}
				
				if (!string.IsNullOrEmpty (pInfo.PvAddedStr1)) {
					this.PvAddedStr1 = pInfo.PvAddedStr1;
				}
				
				if (!string.IsNullOrEmpty (pInfo.PvAddedStr2)) {
					this.PvAddedStr2 = pInfo.PvAddedStr2;
				}
			}
			
		}
	}
}
