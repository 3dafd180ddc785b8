/*
 * Single callback that receives the name of a clicked chip package.
 */
using UnityEngine;
using GarsaVik.HTTPService;
using SimpleJSON;
using GarsaVik.Notifications;

namespace GarsaVik.Payment{
	public interface IOnClickBuyChipPackage
	{
		void OnClickedPackage(string name);
	}
}
