// Stand-in for the Unity engine: the coroutine scheduler behind MonoBehaviour.StartCoroutine.
namespace UnityEngine
{
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>Runs coroutines on the host's frames: null waits a frame, WaitForSeconds waits simulated time, WaitForEndOfFrame waits for the frame's end, a yielded IEnumerator runs nested at once.</summary>
	internal static class Coroutines
	{
		#region Fields

		private static readonly List<Routine> running = new List<Routine>();

		#endregion

		#region Internal methods

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { Owner = owner, Handle = new Coroutine() };
			r.Stack.Push(routine);
			running.Add(r);
			Advance(r);
			return r.Handle;
		}

		internal static void Stop(MonoBehaviour owner, Coroutine handle)
		{
			foreach (Routine r in running.ToArray())
			{
				if (r.Owner == (object)owner && (handle == null || r.Handle == handle))
				{
					r.Stack.Clear();
					running.Remove(r);
				}
			}
		}

		internal static void Tick(bool endOfFrame)
		{
			foreach (Routine r in running.ToArray())
			{
				if (!running.Contains(r))
				{
					continue;
				}

				if (!r.Owner || !r.Owner.gameObject.activeInHierarchy)
				{
					running.Remove(r);
				}
				else if (r.EndOfFrame == endOfFrame && r.Frame <= Time.frameCount && Time.time >= r.WakeTime - 1e-4f)
				{
					Advance(r);
				}
			}
		}

		internal static void Clear()
		{
			running.Clear();
		}

		#endregion

		#region Private methods

		private static void Advance(Routine r)
		{
			while (r.Stack.Count > 0)
			{
				IEnumerator top = r.Stack.Peek();
				if (!top.MoveNext())
				{
					r.Stack.Pop();
					continue;
				}

				object yielded = top.Current;
				IEnumerator nested = yielded as IEnumerator;
				if (nested != null)
				{
					r.Stack.Push(nested);
					continue;
				}

				// Any other yielded value, a Coroutine handle included, resumes the routine on the
				// next frame, unlike Unity, where yielding a Coroutine waits until that coroutine
				// ends.
				WaitForSeconds seconds = yielded as WaitForSeconds;
				r.EndOfFrame = yielded is WaitForEndOfFrame;
				r.WakeTime = seconds != null ? Time.time + seconds.Seconds : 0f;
				r.Frame = r.EndOfFrame && !EngineHost.InEndOfFrame ? Time.frameCount : Time.frameCount + 1;
				return;
			}

			running.Remove(r);
		}

		#endregion

		#region Nested types

		/// <summary>One running coroutine.</summary>
		private sealed class Routine
		{
			public MonoBehaviour Owner;

			public Coroutine Handle;

			public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();

			public int Frame;

			public float WakeTime;

			public bool EndOfFrame;
		}

		#endregion
	}
}
