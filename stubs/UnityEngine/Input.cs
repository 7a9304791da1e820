// Stand-in for the Unity engine: Input (keys pressed by the host for one frame).
namespace UnityEngine
{
	using System.Collections.Generic;

	/// <summary>
	/// Keyboard input; EngineHost.PressKey makes a key "down" during the next frame.
	/// </summary>
	public static class Input
	{
		#region Fields

		/// <summary>
		/// Keys down during the current frame.
		/// </summary>
		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

		/// <summary>
		/// Keys pressed for the next frame.
		/// </summary>
		internal static readonly HashSet<KeyCode> KeysPressed = new HashSet<KeyCode>();

		#endregion

		#region Properties

		/// <summary>
		/// Gets the pointer position in pixels (where the host's last click or drag put it).
		/// </summary>
		public static Vector3 mousePosition { get; internal set; }

		#endregion

		#region Public methods

		/// <summary>
		/// Whether the key went down in this frame.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>True if down.</returns>
		public static bool GetKeyDown(KeyCode key)
		{
			return KeysDown.Contains(key);
		}

		#endregion
	}
}
