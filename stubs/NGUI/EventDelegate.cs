// Stand-in for NGUI's EventDelegate (not NGUI itself): a call of a target's method by name, with parameters, or of a callback.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Calls a stored callback, or a target's method found by name with its parameters filled by
/// reflection, and keeps lists of such calls without duplicates. Unlike NGUI, whose delegates can
/// be one-shot and are then taken out of their list after they run, this stub has no one-shot flag,
/// so every delegate stays in its list.
/// </summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
		[NonSerialized] object mValue;
		[NonSerialized] bool mValueSet;

		// A value set here wins; else the named field or property of obj; else obj itself.
		public object value
		{
			get
			{
				if (mValueSet) return mValue;
				if (!ReferenceEquals(obj, null) && !string.IsNullOrEmpty(this.field))
				{
					Type t = obj.GetType();
					const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
					FieldInfo fi = t.GetField(this.field, flags);
					if (fi != null) return fi.GetValue(obj);
					PropertyInfo pi = t.GetProperty(this.field, flags);
					if (pi != null) return pi.GetValue(obj, null);
					return null;
				}
				return obj;
			}
			set
			{
				mValue = value;
				mValueSet = true;
			}
		}
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;

	[NonSerialized] Callback mCallback;
	[NonSerialized] MethodInfo mMethod;
	[NonSerialized] bool mCached;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		if (call == null) return;
		mCallback = call;
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
		mCached = true;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	// One parameter for each parameter of the target's method, to be given values before Execute.
	public Parameter[] parameters
	{
		get
		{
			if (!mCached) Cache();
			return mParameters;
		}
	}

	static MethodInfo FindMethod(Type type, string name)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = type; t != null; t = t.BaseType)
		{
			foreach (MethodInfo mi in t.GetMethods(flags))
				if (mi.Name == name) return mi;
		}
		return null;
	}

	void Cache()
	{
		mCached = true;
		if (mCallback != null || ReferenceEquals(mTarget, null) || string.IsNullOrEmpty(mMethodName)) return;

		mMethod = FindMethod(mTarget.GetType(), mMethodName);
		if (mMethod == null)
		{
			Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return;
		}

		int count = mMethod.GetParameters().Length;
		if (count == 0) mParameters = null;
		else if (mParameters == null || mParameters.Length != count)
		{
			mParameters = new Parameter[count];
			for (int i = 0; i < count; i++) mParameters[i] = new Parameter();
		}
	}

	// Calls the callback or the target's method; nothing runs once the target is destroyed.
	public bool Execute()
	{
		if (!mCached) Cache();

		if (mCallback != null)
		{
			if (!ReferenceEquals(mTarget, null) && mTarget == null) return false;
			mCallback();
			return true;
		}

		if (mMethod == null || mTarget == null) return false;

		ParameterInfo[] infos = mMethod.GetParameters();
		object[] args = new object[infos.Length];
		for (int i = 0; i < infos.Length; i++)
		{
			object v = (mParameters != null && i < mParameters.Length) ? mParameters[i].value : null;
			Type pt = infos[i].ParameterType;
			if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
			else if (v != null && !pt.IsInstanceOfType(v) && v is IConvertible && typeof(IConvertible).IsAssignableFrom(pt))
				v = Convert.ChangeType(v, pt);
			args[i] = v;
		}

		try
		{
			mMethod.Invoke(mTarget, args);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException ?? e;
		}
		return true;
	}

	// Equal when they call the same method of the same target (or the same callback).
	public override bool Equals(object obj)
	{
		if (obj == null) return false;

		if (obj is Callback)
		{
			Callback callback = (Callback)obj;
			if (callback.Equals(mCallback)) return true;
			MonoBehaviour mb = callback.Target as MonoBehaviour;
			return !ReferenceEquals(mb, null) && ReferenceEquals(mTarget, mb) && mMethodName == callback.Method.Name;
		}

		EventDelegate del = obj as EventDelegate;
		if (del == null) return false;
		if (ReferenceEquals(del, this)) return true;
		if (mCallback != null && del.mCallback != null) return mCallback.Equals(del.mCallback);
		return !ReferenceEquals(mTarget, null) && ReferenceEquals(mTarget, del.mTarget) && mMethodName == del.mMethodName;
	}

	public override int GetHashCode()
	{
		int h = ReferenceEquals(mTarget, null) ? 0 : mTarget.GetHashCode();
		return h ^ (mMethodName == null ? 0 : mMethodName.GetHashCode());
	}

	// Runs each delegate of the list in order; a delegate may change the list while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null) del.Execute();
		}
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(callback)) return d;
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(ev)) return;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Equals(ev))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}
