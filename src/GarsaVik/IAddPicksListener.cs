/*
 * Receiver for an add-picks response, handed the raw JSON text to parse.
 */
namespace GarsaVik{
	public interface IAddPicksListener {
		
		void ParseAddPicksResponse(string jsonData);	
	}
}
