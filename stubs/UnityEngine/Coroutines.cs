// Stand-in for the Unity engine: the coroutine scheduler behind MonoBehaviour.StartCoroutine.
namespace UnityEngine
{
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Runs coroutines on the host's frames: null waits a frame, WaitForSeconds waits simulated time,
	/// WaitForEndOfFrame waits for the frame's end, a yielded IEnumerator runs nested at once.
	/// </summary>
	internal static class Coroutines
	{
		#region Fields

		/// <summary>
		/// Running coroutines, in start order.
		/// </summary>
		private static readonly List<Routine> running = new List<Routine>();

		#endregion

		#region Internal methods

		/// <summary>
		/// Starts a coroutine and runs it to its first yield.
		/// </summary>
		/// <param name="owner">The behaviour that runs it.</param>
		/// <param name="routine">The routine.</param>
		/// <returns>The handle.</returns>
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { Owner = owner, Handle = new Coroutine() };
			r.Stack.Push(routine);
			running.Add(r);
			Advance(r);
			return r.Handle;
		}

		/// <summary>
		/// Stops the coroutines of an owner: the one with this handle, or all if the handle is null.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <param name="handle">The handle or null.</param>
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

		/// <summary>
		/// Resumes the coroutines due in this phase of the current frame.
		/// </summary>
		/// <param name="endOfFrame">True for the end-of-frame phase.</param>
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

		/// <summary>
		/// Forgets every coroutine.
		/// </summary>
		internal static void Clear()
		{
			running.Clear();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Runs a coroutine to its next yield and records what it waits for.
		/// </summary>
		/// <param name="r">The coroutine.</param>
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

		/// <summary>
		/// One running coroutine.
		/// </summary>
		private sealed class Routine
		{
			/// <summary>The behaviour that runs it.</summary>
			public MonoBehaviour Owner;

			/// <summary>The handle given out for it.</summary>
			public Coroutine Handle;

			/// <summary>The routine and the nested ones it waits on.</summary>
			public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();

			/// <summary>The first frame it may resume in.</summary>
			public int Frame;

			/// <summary>The simulated time it may resume at.</summary>
			public float WakeTime;

			/// <summary>Whether it resumes at the end of the frame.</summary>
			public bool EndOfFrame;
		}

		#endregion
	}
}
