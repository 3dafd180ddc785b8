// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass (not the engine): there is no Android runtime, so calls do nothing and return default values (an inert object where a Java object is asked for).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string mClassName;

		public AndroidJavaObject(string className, params object[] args) { mClassName = className; }

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Default<T>(methodName); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return Default<T>(methodName); }
		public T Get<T>(string fieldName) { return Default<T>(fieldName); }
		public T GetStatic<T>(string fieldName) { return Default<T>(fieldName); }

		static T Default<T>(string name)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
		}

		public void Dispose() { }

		public override string ToString() { return mClassName; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
