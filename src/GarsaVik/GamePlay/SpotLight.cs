/*
 * Holds one spotlight entry parsed from JSON: string identifiers, a name, two flags, and a list of
 * PickInfo built from the nested "pickInfo" array.
 */
using System.Collections.Generic;
using SimpleJSON;
namespace GarsaVik.GamePlay
{
	public class SpotLight
	{
		private string slpid;
		private string name;
		private List<PickInfo> pickInfo;
		private string oid;
		private string rc;
		private string cc;
		private bool expandEnabled;
		private bool lockEnabled;

		public string Slpid {
			get {
				return slpid;
			}
			set {
				slpid = value;
			}
		}
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		public string Oid {
			get {
				return oid;
			}
			set {
				oid = value;
			}
		}
		public string Rc {
			get {
				return rc;
			}
			set {
				rc = value;
			}
		}
		public string Cc {
			get {
				return cc;
			}
			set {
				cc = value;
			}
		}
		public List<PickInfo> PickInfoList {
			get {
				return pickInfo;
			}
			set {
				pickInfo = value;
			}
		}
		public bool ExpandEnabled {
			get {
				return expandEnabled;
			}
			set {
				expandEnabled = value;
			}
		}
		public bool LockEnabled {
			get {
				return lockEnabled;
			}
			set {
				lockEnabled = value;
			}
		}

		/// <summary>
		/// Returns null for null input or an object with no members. Each key is copied only when
		/// present, so absent keys leave strings null and flags false. The two flags are converted
		/// through AsBool rather than copied as text.
		/// </summary>
		public static SpotLight JSONToSpotLight(string jsonData)
		{
			SpotLight spotLight = null;
			if (jsonData == null)
			{
				return spotLight;
			}
			JSONNode jSONNode = JSONNode.Parse(jsonData);
			if (jSONNode != null && jSONNode.Count > 0)
			{
				spotLight = new SpotLight();
				if (jSONNode["slpid"] != null)
				{
					spotLight.Slpid = jSONNode["slpid"].Value;
				}
				if (jSONNode["name"] != null)
				{
					spotLight.Name = jSONNode["name"].Value;
				}
				if (jSONNode["pickInfo"] != null)
				{
					JSONArray jSONArray = jSONNode["pickInfo"].AsArray;
					// An empty "pickInfo" array leaves PickInfoList null, the same as a missing
					// key, so callers must not expect an empty list.
					if (jSONArray != null && jSONArray.Count > 0)
					{
						List<PickInfo> list = new List<PickInfo>();
						foreach (JSONNode current in jSONArray)
						{
							list.Add(PickInfo.JsonToPickInfo(current.ToString()));
						}
						spotLight.PickInfoList = list;
					}
				}
				if (jSONNode["oid"] != null)
				{
					spotLight.Oid = jSONNode["oid"].Value;
				}
				if (jSONNode["rc"] != null)
				{
					spotLight.Rc = jSONNode["rc"].Value;
				}
				if (jSONNode["cc"] != null)
				{
					spotLight.Cc = jSONNode["cc"].Value;
				}
				if (jSONNode["expandEnabled"] != null)
				{
					spotLight.ExpandEnabled = jSONNode["expandEnabled"].AsBool;
				}
				if (jSONNode["lockEnabled"] != null)
				{
					spotLight.LockEnabled = jSONNode["lockEnabled"].AsBool;
				}
			}
			return spotLight;
		}
	}
}
