/*
 * Holds the request path for fetching the client variant list.
 */
namespace GarsaVik.AssetBundleManagment.ResourceManagment.HTTPRefactoring
{
    public class HTTPRequestMethod
    {
        public class ResourceManager
        {
            public const string GET_VARIANTS = "clientVariantList/get";
        }
    }
}
