/*
 * Error kinds: Timeout and ServerError, then missing or unparseable bundle and manifest.
 */
namespace GarsaVik.AssetBundleManagment
{
	public enum AssetProcessErrorType
	{
		Timeout,
		ServerError,
		AssetBundleNotFound,
		UnableToParseAssetBundle,
		ManifestNotFound,
		UnableToParseManifest
		
	}
}
