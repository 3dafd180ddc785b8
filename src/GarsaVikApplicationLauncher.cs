/*
 * Declares an empty MonoBehaviour component with no members.
 */
using UnityEngine;
using GarsaVik;
using GarsaVik.NetworkServices;
using GarsaVik.HTTPService;
using GarsaVik.GamePlay;
using SimpleJSON;

public class GarsaVikApplicationLauncher : MonoBehaviour {
}
