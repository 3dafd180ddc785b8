using UnityEngine;

namespace GarsaVik.NetworkServices.HTTPService
{
	///<summary>
	///	http request specific process controler, holds also the monobehavior component.
	///</summary>
	public class HttpProcess
	{
		/// <summary>
		/// Binds a request to the coroutine and component running it so it can be stopped together.
		/// </summary>
		public HTTPRequest Request;
		public Coroutine_Stop<HTTPRequest> Process;
		public MonoBehaviour ProcessHandler;
	}
}
