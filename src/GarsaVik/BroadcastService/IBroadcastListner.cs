/*
 * Receives a BroadcastKeys value with an untyped object array as payload.
 */
namespace GarsaVik.BroadcastService
{
	public interface IBroadcastListner 
	{
		void BroadcastMessage(BroadcastKeys key,object[] datas);
	}	
}
