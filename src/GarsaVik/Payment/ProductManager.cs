/*
 * A lazily created singleton component that survives scene loads and keeps the product catalogue
 * in memory. One dictionary maps product ID to ProductInfo, and another maps instance ID to
 * product ID. Every method goes through ProductManager.Instance rather than this, so a call on any
 * component reaches the one shared manager. UpdatePackage, UpdateProduct and
 * SetInstanceIdToPackage all store through the ProductInfo overload of AddPackage, which saves a
 * fresh merged copy. An object returned by GetPackage is therefore the stored entry only until the
 * next such update. RemoveAllPackages also destroys scene objects named after instance IDs.
 */
using System.Collections.Generic;
using SimpleJSON;
using System.Reflection;

using UnityEngine;

namespace GarsaVik.Payment
{
	public class ProductManager : MonoBehaviour 
	{
		#region Singleton implementation. Identity of this class.

		/// <summary>
		/// Keyed by ProductId; every add in this class removes an existing key first, so a repeated
		/// ID replaces the entry instead of throwing.
		/// </summary>
		private Dictionary<string, ProductInfo> products = new Dictionary<string, ProductInfo>(); 			// list of packages
		/// <summary>
		/// Maps instance ID to product ID; only SetInstanceIdToPackage adds to it.
		/// </summary>
		private Dictionary<string, string> productInstances = new Dictionary<string, string>();
		private static ProductManager instance;
		
		public static ProductManager Instance
		{
			get
			{
				if (instance == null){
					// DeInitPackageManager looks the object up by this name; DontDestroyOnLoad
					// keeps the catalogue across scene loads.
					instance = new GameObject("PackageManager").AddComponent(typeof(ProductManager)) as ProductManager;
					DontDestroyOnLoad(instance.gameObject);
				}

				if (instance.products == null)
					instance.InitPackages();

				if (instance.productInstances == null)
					instance.InitPackageInstances();

				return instance;
			}
		}
        
		public static void DeInitPackageManager() {
			// DestroyImmediate removes the object at once; afterwards the static reference
			// compares equal to null under Unity's destroyed-object check, so the next Instance
			// access builds a new, empty manager.
			GameObject go = GameObject.Find ("PackageManager");
			if (go != null)
				DestroyImmediate (go);
		}

		/// <summary>
		/// Inits the packages.
		/// </summary>
		void InitPackages()
		{
			ProductManager.Instance.products = new Dictionary<string, ProductInfo>();
		}


		/// <summary>
		/// Inits the package instances.
		/// </summary>
		void InitPackageInstances()
		{
			ProductManager.Instance.productInstances = new Dictionary<string, string>();
		}
		#endregion Singleton implementation. Identity of this class.

		/// <summary>
		/// Gets the package.
		/// </summary>
		/// <returns>The package.</returns>
		/// <param name="productId">Product identifier.</param>
		public ProductInfo GetPackage(string productId)
		{
			// Null or empty IDs and unknown IDs both return null, so callers cannot tell these
			// cases apart.
			if (productId == null || productId.Length <= 0)
				return null;

			ProductInfo objItem;
			if (ProductManager.Instance.products.ContainsKey (productId) 
			    && ProductManager.Instance.products.TryGetValue (productId, out objItem))
			{
				return objItem;
			}
			return null;
		}


		/// <summary>
		/// Products the count.
		/// </summary>
		/// <returns>The count.</returns>
		public int GetProductCount()
		{
			if (ProductManager.Instance.products == null)
				return 0;
			
			return ProductManager.Instance.products.Count;
		}


		/// <summary>
		/// Sets the instance identifier to package.
		/// </summary>
		/// <returns><c>true</c>, if instance identifier to package was set, <c>false</c> otherwise.</returns>
		/// <param name="packageId">Package identifier.</param>
		/// <param name="instanceId">Instance identifier.</param>
		public bool SetInstanceIdToPackage(string packageId, string instanceId)
		{
			// Both IDs must be non-empty and the product must already exist; otherwise nothing
			// changes and false is returned.
			if (packageId != null && packageId.Length > 0 
				&& instanceId != null && instanceId.Length > 0) {
				ProductInfo productItem = ProductManager.Instance.GetPackage (packageId);
				
				if (productItem != null) {
					productItem.InstanceId = instanceId;
					
					// AddPackage stores a fresh copy carrying the new InstanceId, so productItem
					// is no longer the stored entry after this call.
					ProductManager.Instance.AddPackage (productItem);
					
					// Removing first lets one instance ID be pointed at a different product; an
					// older instance ID of the same product stays in the map.
					if (ProductManager.Instance.productInstances.ContainsKey (instanceId)) {
						ProductManager.Instance.productInstances.Remove (instanceId);
					}
					ProductManager.Instance.productInstances.Add (instanceId, packageId);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets the package identifier by instance identifier.
		/// </summary>
		/// <returns>The package identifier by instance identifier.</returns>
		/// <param name="instanceId">Instance identifier.</param>
		public string GetPackageIdByInstanceId(string instanceId)
		{
			string result;
			if (instanceId != null && instanceId.Length > 0
			    && ProductManager.Instance.productInstances.TryGetValue (instanceId, out result)) {
				return result;
			}
			return null;
		}

		/// <summary>
		/// Gets the package by instance.
		/// </summary>
		/// <returns>The package by instance.</returns>
		/// <param name="instanceId">Instance identifier.</param>
		public ProductInfo GetPackageByInstanceId(string instanceId)
		{
			string productId;
			ProductInfo productItem;
			// Two-step lookup: instance ID to product ID, then product ID to product. If the
			// product was removed but its instance entry remains, the second step fails and null
			// is returned.
			if (instanceId != null && instanceId.Length > 0
			    && ProductManager.Instance.productInstances.TryGetValue (instanceId, out productId) 
			    && ProductManager.Instance.products.TryGetValue (productId, out productItem)) {
				return productItem;
			}
			return null;
		}

		/// <summary>
		/// Gets all key collection
		/// </summary>
		/// <returns>The packages.</returns>
		public Dictionary<string, ProductInfo>.KeyCollection GetAllPackageKeys()
		{
			// An empty catalogue yields null rather than an empty collection. Otherwise the
			// KeyCollection is a live view of the dictionary, so adding or removing packages while
			// iterating it throws.
			if (ProductManager.Instance.products.Count <= 0)
				return null;

			return ProductManager.Instance.products.Keys;
		}

		/// <summary>
		/// Gets all packages.
		/// </summary>
		/// <returns>The all packages.</returns>
		public JSONNode GetAllPackageIdsAsJSONArray()
		{
			if (ProductManager.Instance.products.Count <= 0)
				return null;
			
			Dictionary<string, ProductInfo>.KeyCollection keys = ProductManager.Instance.GetAllPackageKeys ();
			
			if(keys != null)
			{
				// Copying the keys into a separate array gives RemoveAllPackages a snapshot it can
				// iterate while entries are removed.
				JSONNode jArray = JSONNode.Parse("[]");
				
				foreach (string pkg in keys){
					jArray.Add (pkg);
				}
				
				return jArray;
			}
			return null;
		}

		/// <summary>
		/// Gets all packages.
		/// </summary>
		/// <returns>The all packages.</returns>
		public List<ProductInfo> GetAllPackages()
		{
			if (ProductManager.Instance.products.Count <= 0)
				return null;
			
			Dictionary<string, ProductInfo>.KeyCollection keys = ProductManager.Instance.GetAllPackageKeys ();
			
			if(keys != null)
			{
				JSONNode jArray = JSONNode.Parse("[]");
				List<ProductInfo> lstPackages = new List<ProductInfo>();
				
				foreach (string pkg in keys){
					jArray.Add (pkg);
					// Returned entries are the stored objects themselves, not copies.
					ProductInfo pkgInfo = ProductManager.Instance.GetPackage (pkg);
					if(pkgInfo != null){
						lstPackages.Add (pkgInfo);
					}
				}
				
				return lstPackages;
			}
			return null;
		}

		/// <summary>
		/// Adds the package. Don't use this.
		/// </summary>
		/// <returns><c>true</c>, if package was added, <c>false</c> otherwise.</returns>
		/// <param name="product">Product.</param>
		public bool AddPackage(ProductInfo product)
		{
			if (product != null && product.ProductId != null && product.ProductId.Length > 0) {
				
				if (ProductManager.Instance.products.ContainsKey(product.ProductId)) {
					ProductManager.Instance.products.Remove(product.ProductId);
				}

				// The caller's object is not the one kept. Because the new object starts blank and
				// Copy skips empties, an empty string ends up null; example: product.Price "" is
				// stored as Price null.
				ProductInfo objItem = new ProductInfo();
				
				objItem.Copy (product);

				ProductManager.Instance.products.Add (objItem.ProductId, objItem);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the package. Don't use this.
		/// </summary>
		/// <returns><c>true</c>, if package was added, <c>false</c> otherwise.</returns>
		/// <param name="productId">Product identifier.</param>
		/// <param name="chips">Chips.</param>
		public bool AddPackage(string productId, string chips)
		{
			// Stores the new object directly, without Copy; chips may be null, and every other
			// field of an existing entry with this ID is lost.
			if (productId != null && productId.Length > 0) {
				ProductInfo productInfo = new ProductInfo ();
				productInfo.ProductId = productId;
				productInfo.ChipValue = chips;
				
				if (ProductManager.Instance.products.ContainsKey (productId)) {
					ProductManager.Instance.products.Remove (productId);
				}
				
				ProductManager.Instance.products.Add (productId, productInfo);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the package.
		/// </summary>
		/// <returns><c>true</c>, if package was added, <c>false</c> otherwise.</returns>
		/// <param name="productId">Product identifier.</param>
		/// <param name="productDisplayName">Product display name.</param>
		/// <param name="assert">Assert.</param>
		/// <param name="chips">Chips.</param>
		public bool AddPackage(string productId, string productDisplayName, string assert, string chips)
		{
			// All four values must be non-empty. An existing entry with this ID is replaced whole,
			// so its price, instance ID and other fields are lost.
			if (productId != null && productId.Length > 0 
				&& productDisplayName != null && productDisplayName.Length > 0 
					&& assert != null && assert.Length > 0 
					 && chips != null && chips.Length > 0) {
				ProductInfo productInfo = new ProductInfo ();
				productInfo.ProductId = productId;
				productInfo.ProductName = productDisplayName;
				productInfo.Assert = assert;
				productInfo.ChipValue = chips;
				
				if (ProductManager.Instance.products.ContainsKey (productId)) {
					ProductManager.Instance.products.Remove (productId);
				}

				ProductManager.Instance.products.Add (productId, productInfo);

				return true;
			}
			return false;
		}

		//update Product
		public bool UpdatePackage(string productId, string title, string price, string chips, string description)
		{
			// A null argument leaves a field unchanged, but "" is assigned and then dropped by
			// AddPackage's Copy; example: title "" ends as stored Title null.
			if (productId != null && productId.Length > 0) {
				ProductInfo productInfo = ProductManager.Instance.GetPackage (productId);
				
				if (productInfo != null) {
					if (title != null)
						productInfo.Title = title;
					
					if (price != null)
						productInfo.Price = price;
					
					if (chips != null)
						productInfo.ChipValue = chips;
					
					if (description != null)
						productInfo.Description = description;
					
					if (ProductManager.Instance.AddPackage (productInfo)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Updates the product. Don't use this without permission.
		/// </summary>
		/// <returns><c>true</c>, if product was updated, <c>false</c> otherwise.</returns>
		/// <param name="info">Info.</param>
		public bool UpdateProduct(ProductInfo info)
		{
			// Only these seven fields are merged from info; its other fields are ignored. An empty
			// ProductId fails the lookup and returns false.
			if (info != null && info.ProductId != null) {
				ProductInfo productInfo = ProductManager.Instance.GetPackage (info.ProductId);
				
				if (productInfo != null) {
					if (info.Title != null)
						productInfo.Title = info.Title;
					
					if (info.Price != null)
						productInfo.Price = info.Price;
					
					if (info.ChipValue != null)
						productInfo.ChipValue = info.ChipValue;
					
					if (info.Description != null)
						productInfo.Description = info.Description;
					
					if (info.ProductName != null)
						productInfo.ProductName = info.ProductName;
					
					if (info.Assert != null)
						productInfo.Assert = info.Assert;
					
					if (info.InstanceId != null)
						productInfo.InstanceId = info.InstanceId;
					
					if (ProductManager.Instance.AddPackage (productInfo)) {
						return true;
					}
				}
			}
			return false;
		}
		
		//Remove Product
		public bool RemovePackage(string productId) {
			if(productId != null && productId.Length > 0)  {
				ProductInfo info = ProductManager.Instance.GetPackage(productId);
				
				if(info != null){
					ProductManager.Instance.products.Remove (productId);
					
					if(info.InstanceId != null && info.InstanceId.Length > 0) {
						ProductManager.Instance.productInstances.Remove ("PKG" + info.InstanceId);
						
						// A scene GameObject named after the instance ID is destroyed with the
						// product; Destroy takes effect at the end of the frame.
						GameObject go = GameObject.Find(info.InstanceId);
						
						if(go != null){
							Destroy (go);
						}
					}
					return true;
				}
			}
			return false;
		}
		
		
		//remove all
		public bool RemoveAllPackages() {
			JalvabexUtils.Log ("[" + MethodBase.GetCurrentMethod ().Name + "]", 300);
			
			// Iterates a snapshot of the IDs, because RemovePackage changes the dictionary during
			// the loop.
			JSONNode allIds = ProductManager.Instance.GetAllPackageIdsAsJSONArray ();

			if(allIds != null)
			{
				for(int count=0; count < allIds.Count; count++)
				{
					ProductManager.Instance.RemovePackage ((string)allIds[count]);
				}
			}

			// Both maps are then replaced, so the instance map ends empty whatever RemovePackage
			// removed; the method returns true in all cases.
			ProductManager.Instance.InitPackageInstances ();
			ProductManager.Instance.InitPackages ();

			return true;
		}
		
		/// <summary>
		/// Gets the package amount.
		/// </summary>
		/// <returns>The package amount.</returns>
		/// <param name="productId">Product identifier.</param>
		public string GetPackageAmount(string productId) {
			JalvabexUtils.Log ("called", 300);
			if(productId != null && productId.Length > 0) {
				ProductInfo info = ProductManager.Instance.GetPackage (productId);
				if(info != null){
					// Returns Price as stored, null included; a missing product also yields null.
					return (info.Price == null ? null : info.Price);
				}
			}
			return null;
		}
	}
}
