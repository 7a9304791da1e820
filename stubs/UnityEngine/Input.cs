// Stand-in for the Unity engine: Input (keys pressed by the host for one frame).
namespace UnityEngine
{
	using System.Collections.Generic;

	/// <summary>Keyboard input; EngineHost.PressKey makes a key "down" during the next frame.</summary>
	public static class Input
	{
		#region Fields

		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

		internal static readonly HashSet<KeyCode> KeysPressed = new HashSet<KeyCode>();

		#endregion

		#region Properties

		public static Vector3 mousePosition { get; internal set; }

		#endregion

		#region Public methods

		public static bool GetKeyDown(KeyCode key)
		{
			return KeysDown.Contains(key);
		}

		#endregion
	}
}
