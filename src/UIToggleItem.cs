/*
 * Attaches one ToggleData value to a GameObject as a public field.
 */
using UnityEngine;
using GarsaVik.Asset;

public class UIToggleItem : MonoBehaviour 
{
	public ToggleData _ThisData;
}
