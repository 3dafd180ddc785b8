// Stand-in for Unity's coroutine types (not the engine): Coroutine, YieldInstruction, WaitForSeconds, WaitUntil, ... and the scheduler that runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float until;
		/// <summary>
		/// The end time is fixed when the object is made, so a reused instance does not wait again;
		/// Unity's version starts timing at the first keepWaiting check and clears the end time
		/// once the wait ends or on Reset, so one instance can be yielded more than once.
		/// </summary>
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		// what the routine waits on
		internal int readyFrame;
		internal float resumeAt = -1f;
		internal bool endOfFrame;
		internal object waitOn;

		internal Coroutine() { }
	}

	// The coroutine and Invoke scheduler, run by the player each frame.
	internal static class Scheduler
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public float repeat;
		}
		static readonly List<Invocation> invokes = new List<Invocation>();

		internal static void Reset()
		{
			running.Clear();
			invokes.Clear();
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.destroyed) return null;
			if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			co.methodName = methodName;
			co.stack.Push(routine);
			running.Add(co);
			Step(co);
			return co;
		}

		static bool Alive(Coroutine co)
		{
			if (co.done) return false;
			MonoBehaviour o = co.owner;
			if (o.destroyed || o.gameObject == null || o.gameObject.destroyed || !o.gameObject.activeInHierarchy)
			{
				Finish(co);
				return false;
			}
			return true;
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			co.stack.Clear();
			running.Remove(co);
		}

		// Runs the routine until its next wait.
		static void Step(Coroutine co)
		{
			co.readyFrame = 0;
			co.resumeAt = -1f;
			co.endOfFrame = false;
			co.waitOn = null;
			while (Alive(co))
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					return;
				}
				// The routine may have stopped itself (StopCoroutine, Destroy) while it ran.
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is WaitForSeconds)
				{
					co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
					co.readyFrame = Time.frameCount + 1;
					return;
				}
				if (y is WaitForEndOfFrame)
				{
					co.endOfFrame = true;
					co.readyFrame = Engine.inEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
					return;
				}
				if (y is CustomYieldInstruction || y is Coroutine || y is AsyncOperation)
				{
					co.waitOn = y;
					co.readyFrame = Time.frameCount + 1;
					return;
				}
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				// null, WaitForFixedUpdate, or any value the engine does not know: one frame
				co.readyFrame = Time.frameCount + 1;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFramePhase)
		{
			if (co.endOfFrame != endOfFramePhase) return false;
			if (Time.frameCount < co.readyFrame) return false;
			if (co.resumeAt >= 0f && Time.time < co.resumeAt) return false;
			object w = co.waitOn;
			if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		internal static void Run(bool endOfFramePhase)
		{
			foreach (Coroutine co in running.ToArray())
			{
				if (!Alive(co)) continue;
				bool ready;
				try { ready = Ready(co, endOfFramePhase); }
				catch (Exception e) { Debug.LogException(e); Finish(co); continue; }
				if (ready) Step(co);
			}
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in running.ToArray())
				if (co.owner == (object)owner && co.routine == routine) Finish(co);
		}
		internal static void Stop(MonoBehaviour owner, Coroutine routine)
		{
			if (routine != null && routine.owner == (object)owner) Finish(routine);
		}
		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in running.ToArray())
				if (co.owner == (object)owner && co.methodName == methodName) Finish(co);
		}
		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in running.ToArray())
				if (co.owner == (object)owner) Finish(co);
		}
		internal static void StopAll(GameObject go)
		{
			foreach (Coroutine co in running.ToArray())
				if (co.owner.go == (object)go) Finish(co);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			Invocation i = new Invocation();
			i.owner = owner;
			i.method = method;
			i.at = Time.time + Math.Max(0f, time);
			i.repeat = repeat;
			invokes.Add(i);
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Exists(i => i.owner == (object)owner && (method == null || i.method == method));
		}
		internal static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.at) continue;
				if (i.repeat > 0f) i.at += i.repeat;
				else invokes.Remove(i);
				object ignored;
				if (!Engine.TryCall(i.owner, i.method, null, out ignored))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}
	}
}
