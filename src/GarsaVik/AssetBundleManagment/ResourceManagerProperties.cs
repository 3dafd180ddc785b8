/*
 * Holds the resource base URL, the resource version and the active scene variants. Both
 * constructors start with an empty scene list, and ToString returns the object serialized as XML.
 */
using System;
using System.Collections.Generic;

namespace GarsaVik.AssetBundleManagment
{
	[System.Serializable]
	public class ResourceManagerProperties
	{
		public string BaseURL;
		public string ResourceVersion;
		public List<VariantItem> ActiveScenes;

		/// <summary>
		/// XML serialization requires a parameterless constructor.
		/// </summary>
		public ResourceManagerProperties()
		{
			this.ActiveScenes = new List<VariantItem>();
		}

		public ResourceManagerProperties(string baseUrl, string resourceVersion)
		{
			this.BaseURL = baseUrl;
			this.ResourceVersion = resourceVersion;
			this.ActiveScenes = new List<VariantItem>();
		}

		public override string ToString ()
		{
			return PickitUtils.SerializeXMLToString<ResourceManagerProperties> (this);
		}
	}
}
