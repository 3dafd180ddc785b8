/*
 * Single callback reporting the selected feature game's event id.
 */
using UnityEngine;

	public interface IFeatureGame
	{
		void   OnFeatureGameSelect( string eventId);
	}
