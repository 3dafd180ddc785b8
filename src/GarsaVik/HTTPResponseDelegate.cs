/*
 * Callback signature that receives a single HTTPResponse and returns nothing.
 */
namespace GarsaVik
{
	public delegate void HTTPResponseDelegate(HTTPResponse response);
}
