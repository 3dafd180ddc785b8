/*
 * View-change callback receiving the current then the previous ViewID.
 */
using UnityEngine;

public delegate void OnViewUpdateListner(ViewID currView,ViewID PrevView);
