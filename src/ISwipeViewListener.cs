/*
 * Reports the GameObject selected in a swipe view.
 */
using UnityEngine;

	public interface ISwipeViewListener
	{
		void SelectedItem(GameObject go);
		
	}
