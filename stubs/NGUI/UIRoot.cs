// Stand-in for NGUI's UIRoot (not NGUI itself): the root of a scene's widgets, on the object that NGUI names
// "UI Root" and tags "UIRoot" when it makes a scene's UI; the game finds it by that name or tag to add popups.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	void Awake()
	{
		gameObject.name = "UI Root";
		gameObject.tag = "UIRoot";
	}
}
