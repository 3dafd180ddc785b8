/*
 * Draws slot pay lines with NGUI. DrawSprite parents a recolored brick under every point except
 * the last, then rotates and stretches each brick toward the next point. DrawAnimations parents an
 * animation prefab under every point. Both methods write the new children back into the caller's
 * list, replacing the original points.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik;

/// <summary>
/// This script is used for drawing the pay lines in Slot Machine
/// </summary>
public class DrawLines : MonoBehaviour {
	
	public List<GameObject[]> payLines;
	
	public GameObject _brickPrefab;
	
    public List<GameObject> pointss;

	float offsetValue = 2.7f;

	#region PrefabObjectDetails
	public GameObject mainPoint;

	[HideInInspector]
	public Transform[] paylineclones ;

	List<GameObject> pointsClone;

	List<GameObject> pointsToAnimate;

	#endregion

	public void DrawSprite(List<GameObject> points, Color clor)
	{
		pointsClone = points;

		// The color is set on the prefab itself, so every clone made afterwards inherits it, and
		// the prefab keeps that color for later calls.
		_brickPrefab.GetComponentInChildren<UISprite>().color = clor;

		// The last point gets no brick because it has no next point. The second loop also skips x
		// = Count-1, so it only touches replaced entries.
		for(int i=0;i<pointsClone.Count-1;i++)
		{
			pointsClone[i] = NGUITools.AddChild(pointsClone[i].gameObject, _brickPrefab);

		}
		
		for(int x = 0; x < pointsClone.Count; x++)
	    {
			Vector3 diff  	= Vector3.zero;
         	Vector3 toPos 	= Vector3.one;
         	Vector3 diffCal = Vector3.up;
         	float 	dist 	= 0;
         	float 	rot_z 	= 0;

		 	if(x<pointsClone.Count-1)
         	{
				GameObject from 	= pointsClone[x].gameObject;
				GameObject to 		= pointsClone[x + 1].gameObject;

				diff		= pointsClone[x].transform.position;
				toPos		= pointsClone[x+1].transform.position;
		        dist 		= Vector3.Distance(from.transform.position, to.transform.position);
		        diffCal 	= (diff - toPos);
		        // Angle of the vector from the next point back to this one. With the next point 10
		        // units to the right, diffCal is (-10,0) and rot_z is 180.
		        rot_z 		= Mathf.Atan2(diffCal.y, diffCal.x) * Mathf.Rad2Deg;

				from.transform.rotation    = Quaternion.AngleAxis(rot_z, Vector3.forward);
				// The x scale grows by dist × 2.7 and is then negated, which together with the
				// rotation leaves the brick's local x axis facing the next point.
				from.transform.localScale  = new Vector3(-(from.transform.localScale.x + dist * offsetValue),
														  from.transform.localScale.y,
														  from.transform.localScale.z);
         	}
		}
	}

	public void DrawAnimations(List<GameObject> points, GameObject Anim)
	{
		
		pointsToAnimate = points;
		
		for(int i=0;i<pointsToAnimate.Count;i++)
		{
			pointsToAnimate[i] = NGUITools.AddChild(pointsToAnimate[i].gameObject, Anim);			
		}
		
	}



	[HideInInspector]
	public bool isClear = false;
}
