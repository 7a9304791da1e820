// Stand-in for the Unity engine: Debug (log lines go to EngineHost.Log).
namespace UnityEngine
{
	/// <summary>
	/// Logging; warnings and errors carry a prefix.
	/// </summary>
	public static class Debug
	{
		#region Public methods

		/// <summary>
		/// Logs a message.
		/// </summary>
		/// <param name="message">The message.</param>
		public static void Log(object message)
		{
			Write(string.Empty, message);
		}

		/// <summary>
		/// Logs a warning.
		/// </summary>
		/// <param name="message">The message.</param>
		public static void LogWarning(object message)
		{
			Write("Warning: ", message);
		}

		/// <summary>
		/// Logs an error.
		/// </summary>
		/// <param name="message">The message.</param>
		public static void LogError(object message)
		{
			Write("Error: ", message);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Sends a line to the host's log.
		/// </summary>
		/// <param name="prefix">The prefix.</param>
		/// <param name="message">The message.</param>
		private static void Write(string prefix, object message)
		{
			EngineHost.Log?.Invoke(prefix + (message == null ? "Null" : message.ToString()));
		}

		#endregion
	}
}
