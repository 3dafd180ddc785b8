using UnityEngine;
using GarsaVik.GFX;
using GarsaVik;
using GarsaVik.NetworkServices;
using GarsaVik.ViewLoader;
using GarsaVik.HTTPService;
using GarsaVik.GamePlay;
using SimpleJSON;
using GarsaVik.Sound;

/// <summary>
/// Holds no members of its own.
/// </summary>
public class GarsaVikApplicationLauncher : MonoBehaviour {
}
