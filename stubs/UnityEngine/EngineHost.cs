// Stand-in for the Unity engine: the host side (runs frames, sends pointer and key input, sets application state).
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;
	using UnityEngine.EventSystems;

	/// <summary>
	/// What Unity's player loop and input do, driven by the host and the tests. A frame (Step): Start for
	/// newly enabled behaviours, Update, coroutines (yield null, WaitForSeconds), LateUpdate, end-of-frame
	/// coroutines, then the objects destroyed during the frame.
	/// </summary>
	public static class EngineHost
	{
		#region Fields

		/// <summary>
		/// The fixed duration of a frame; Time.deltaTime.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		/// <summary>
		/// Where Debug.Log, LogWarning and LogError lines go (default: the console).
		/// </summary>
		public static Action<string> Log = Console.WriteLine;

		/// <summary>
		/// The default screen density.
		/// </summary>
		private const float DefaultDpi = 326f;

		#endregion

		#region Events

		/// <summary>
		/// Raised by Reset, so stand-ins clear their statics.
		/// </summary>
		public static event Action Resetting;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets Application.dataPath; Resources/ lies under it (default: the program's folder).
		/// </summary>
		public static string DataPath { get; set; } = AppContext.BaseDirectory;

		/// <summary>
		/// Gets or sets Application.persistentDataPath (default: "save" in the program's folder).
		/// </summary>
		public static string PersistentDataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "save");

		/// <summary>
		/// Gets or sets Screen.dpi (default 326).
		/// </summary>
		public static float ScreenDpi { get; set; } = DefaultDpi;

		/// <summary>
		/// Gets whether the end-of-frame phase is running.
		/// </summary>
		internal static bool InEndOfFrame { get; private set; }

		#endregion

		#region Public methods

		/// <summary>
		/// Runs one frame.
		/// </summary>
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

		/// <summary>
		/// Runs frames until that much simulated time has passed.
		/// </summary>
		/// <param name="seconds">The simulated time.</param>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		/// <summary>
		/// A pointer click on an active object: enter, down, up, click (handlers found up the parents), exit.
		/// </summary>
		/// <param name="target">The object under the pointer.</param>
		public static void Click(GameObject target)
		{
			CheckPointerTarget(target);
			PointerDispatch.Click(target);
		}

		/// <summary>
		/// A drag of an item dropped over a target: down on the item, begin drag, drag with the pointer over the
		/// target (pointerCurrentRaycast.gameObject and pointerEnter are the target), up, drop on the target, end drag.
		/// </summary>
		/// <param name="item">The object pressed and dragged.</param>
		/// <param name="target">The object under the pointer at the drop.</param>
		/// <param name="hold">The seconds of frames run while the pointer is held over the target, before the drop.</param>
		public static void Drag(GameObject item, GameObject target, float hold = 0f)
		{
			CheckPointerTarget(item);
			CheckPointerTarget(target);
			PointerDispatch.Drag(item, target, hold);
		}

		/// <summary>
		/// Makes Input.GetKeyDown(key) true during the next frame.
		/// </summary>
		/// <param name="key">The key.</param>
		public static void PressKey(KeyCode key)
		{
			Input.KeysPressed.Add(key);
		}

		/// <summary>
		/// Sets Application.isEditor.
		/// </summary>
		/// <param name="isEditor">Whether the game runs in the editor.</param>
		public static void SetEditor(bool isEditor)
		{
			Application.isEditor = isEditor;
		}

		/// <summary>
		/// Sets Application.internetReachability.
		/// </summary>
		/// <param name="r">The reachability.</param>
		public static void SetInternetReachability(NetworkReachability r)
		{
			Application.internetReachability = r;
		}

		/// <summary>
		/// Destroys every object without messages, resets time, input, coroutines and application state
		/// (paths and Log stay), then raises Resetting.
		/// </summary>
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
			ScreenDpi = DefaultDpi;
			Resetting?.Invoke();
		}

		/// <summary>
		/// Sends OnApplicationQuit to every component of the active objects.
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
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The behaviours in the scene, as a snapshot.
		/// </summary>
		/// <returns>The behaviours.</returns>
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

		/// <summary>
		/// Sends a message to every enabled, started behaviour.
		/// </summary>
		/// <param name="message">The message.</param>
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

		/// <summary>
		/// Throws unless the object exists and is active in the hierarchy.
		/// </summary>
		/// <param name="go">The object.</param>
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
