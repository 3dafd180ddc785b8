/*
 * Ring clicks, and registration of a PlayFieldBandHandler along with gpt and pp.
 */
using UnityEngine;
using System.Runtime.CompilerServices;


	public interface IPlayFieldBandActionListener
	{
		void OnClickPlayFieldRing(string pp);
		void SetPlayFieldBandHandler(int gpt, string pp,PlayFieldBandHandler pfBandHandler);
	}
