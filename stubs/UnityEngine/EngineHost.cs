// Stand-in for the Unity engine: the host side (runs frames, sends pointer and key input, sets application state).
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;
	using UnityEngine.EventSystems;

	/// <summary>What Unity's player loop and input do, driven by the host and the tests. A frame (Step): Start for newly enabled behaviours, Update, coroutines (yield null, WaitForSeconds), LateUpdate, end-of-frame coroutines, then the objects destroyed during the frame.</summary>
	public static class EngineHost
	{
		#region Fields

		public const float FrameTime = 1f / 30f;

		public static Action<string> Log = Console.WriteLine;

		#endregion

		#region Events

		public static event Action Resetting;

		/// <summary>Raised by Quit after OnApplicationQuit, where the engine writes what it keeps on disk.</summary>
		public static event Action Quitting;

		#endregion

		#region Properties

		public static string DataPath { get; set; } = AppContext.BaseDirectory;

		public static string PersistentDataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "save");

		internal static bool InEndOfFrame { get; private set; }

		#endregion

		#region Public methods

		public static void Step()
		{
			Time.frameCount++;
			Input.KeysDown.Clear();
			Input.KeysDown.UnionWith(Input.KeysPressed);
			Input.KeysPressed.Clear();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.enabledSent && !b.started && !b.destroyed)
				{
					b.started = true;
					Messages.Send(b, "Start");
				}
			}

			// FixedUpdate is never sent in this frame, unlike Unity, which also calls FixedUpdate
			// on enabled behaviours before Update.
			SendToStarted("Update");
			Coroutines.Tick(false);
			SendToStarted("LateUpdate");
			InEndOfFrame = true;
			try
			{
				Coroutines.Tick(true);
			}
			finally
			{
				InEndOfFrame = false;
			}

			Scene.FlushDestroyed();
			Input.KeysDown.Clear();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		public static void Click(GameObject target)
		{
			CheckPointerTarget(target);
			PointerDispatch.Click(target);
		}

		public static void Drag(GameObject item, GameObject target, float hold = 0f)
		{
			CheckPointerTarget(item);
			CheckPointerTarget(target);
			PointerDispatch.Drag(item, target, hold);
		}

		public static void PressKey(KeyCode key)
		{
			Input.KeysPressed.Add(key);
		}

		public static void SetEditor(bool isEditor)
		{
			Application.isEditor = isEditor;
		}

		public static void SetInternetReachability(NetworkReachability r)
		{
			Application.internetReachability = r;
		}

		public static void Reset()
		{
			Scene.Clear();
			Coroutines.Clear();
			Time.frameCount = 0;
			Input.KeysDown.Clear();
			Input.KeysPressed.Clear();
			Input.mousePosition = Vector3.zero;
			Application.isEditor = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Random.Seed(0);
			Resetting?.Invoke();
		}

		/// <summary>
		/// Only OnApplicationQuit is sent here, and no object is disabled or destroyed, unlike
		/// Unity, which then sends OnDisable and OnDestroy as the scene is torn down on quit.
		/// </summary>
		public static void Quit()
		{
			foreach (Component c in Scene.Components.ToArray())
			{
				if (c && c.gameObject.activeInHierarchy)
				{
					Messages.Send(c, "OnApplicationQuit");
				}
			}

			Quitting?.Invoke();
		}

		#endregion

		#region Private methods

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in Scene.Components)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null)
				{
					list.Add(b);
				}
			}

			return list;
		}

		private static void SendToStarted(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.enabledSent && b.started && !b.destroyed)
				{
					Messages.Send(b, message);
				}
			}
		}

		private static void CheckPointerTarget(GameObject go)
		{
			if (!go || !go.activeInHierarchy)
			{
				throw new ArgumentException("A pointer can only reach an active object: " + (go ? go.name : "null"));
			}
		}

		#endregion
	}
}
