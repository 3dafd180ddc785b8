/*
 * Abstract Unity component a game implements: load with scene data, receive events, pause, resume,
 * tear down.
 */
using UnityEngine;

public abstract class AbstractGameController : MonoBehaviour
{
		public abstract void LoadGame (object sceneData);

		public abstract void GameEvents (object gameEvents);

		public abstract void PauseGame ();

		public abstract void ResumeGame ();

		public abstract void DeInit ();
}
