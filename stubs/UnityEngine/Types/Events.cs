// Stand-in for Unity's UnityEngine.Events (not the engine): UnityAction<T0> and UnityEvent<T0> that call their listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	// Persistent listeners are the ones a scene wires in the inspector; no scene file is read
	// here, so there are none and GetPersistentEventCount is 0.
	[Serializable]
	public abstract class UnityEventBase
	{
		public int GetPersistentEventCount() { return 0; }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> mListeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { mListeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { mListeners.Remove(call); }
		public void RemoveAllListeners() { mListeners.Clear(); }
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in mListeners.ToArray()) call(arg0);
		}
	}
}
