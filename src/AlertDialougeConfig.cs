using GarsaVik;
using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Alert dialouge config.
/// </summary>
[System.Serializable]
public class AlertDialougeConfig : GarsaVikConfig
{
	/// <summary>
	/// Alert dialouge type id
	/// </summary>
	public List<AlertDialougeItem > _Types;
}

/// <summary>
/// Alert dialouge item.
/// </summary>
[System.Serializable]
public class AlertDialougeItem
{
	/// <summary>
	/// Category name.
	/// </summary>
	public AlertDialougeCategory _Category;

	/// <summary>
	/// Type name.
	/// </summary>
	public AlertDialougeTypeID _TypeID;

	/// <summary>
	/// Prefab object reference.
	/// </summary>
	public GameObject _PrefabRef;
}
