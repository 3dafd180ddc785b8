/*
 * Callback signature taking the GameObject named scenemanagerGO.
 */
using UnityEngine;

namespace GarsaVik
{
	public delegate void OnClickBackReciver(GameObject scenemanagerGO);
}
