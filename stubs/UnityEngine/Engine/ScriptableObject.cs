// Stand-in for Unity's UnityEngine.ScriptableObject (not the engine): data objects made by CreateInstance.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Builds a data object by reflection, then runs Awake and OnEnable before returning it.
	/// </summary>
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			Engine.CallLifecycle(so, "Awake");
			Engine.CallLifecycle(so, "OnEnable");
			return so;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(string className)
		{
			Type t = Engine.FindType(className);
			return t == null ? null : CreateInstance(t);
		}
	}
}
