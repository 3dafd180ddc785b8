/*
 * Builds bundle and manifest locations by joining the configured BaseUrl, the variant, then a
 * scene folder or a fixed "dependency" folder, and finally the file name. For example, BaseUrl
 * "bundles", variant "hd", scene "Lobby" and file "ui-scene.hd-3" give
 * bundles/hd/Lobby/ui-scene.hd-3. Path.Combine uses the platform's directory separator, and scene
 * and asset paths have the same form.
 */
using System.IO;

namespace GarsaVik.AssetBundleManagment
{
	public class URLGenerator
	{
		ResourceManagerConfig mConfig;

		public URLGenerator(ResourceManagerConfig config)
		{
			this.mConfig = config;
		}

		public string GetScenePath(SceneID scene, BundleDetails data)
		{
			string path = Path.Combine(this.mConfig.BaseUrl, data.Variant);
			path = Path.Combine(path, scene.SceneName);
			path = Path.Combine(path, data.FullName);
			return path;
		}

		public string GetAssetPath(SceneID scene, BundleDetails data)
		{
			string path = Path.Combine(this.mConfig.BaseUrl, data.Variant);
			path = Path.Combine(path, scene.SceneName);
			path = Path.Combine(path, data.FullName);
			return path;
		}

		public string GetDependencyPath(BundleDetails data)
		{
			string path = Path.Combine(this.mConfig.BaseUrl, data.Variant);
			path = Path.Combine(path, "dependency");
			path = Path.Combine(path, data.FullName);
			return path;
		}

		public string GetManifestPath(SceneID scene, string variant, string fileName)
		{
			string path = Path.Combine(this.mConfig.BaseUrl, variant);
			path = Path.Combine(path, fileName);
			return path;
		}
	}
}
