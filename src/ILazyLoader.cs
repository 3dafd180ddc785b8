/*
 * Completion callback with a success flag and the loaded Sprite.
 */
using UnityEngine;

	public interface ILazyLoader
	{
		void OnImageLoaded(bool success, Sprite texture);
	}
