/*
 * Serializable asset that pairs a name with an optional ScriptableObject reference.
 */
using UnityEngine;
using System;

[Serializable]
public abstract class GarsaVikConfig : ScriptableObject
{
    public string AssetName;
    public ScriptableObject AssetReference = null;
}
