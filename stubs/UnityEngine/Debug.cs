// Stand-in for the Unity engine: Debug (log lines go to EngineHost.Log).
namespace UnityEngine
{
	/// <summary>Logging; warnings and errors carry a prefix.</summary>
	public static class Debug
	{
		#region Public methods

		public static void Log(object message)
		{
			Write(string.Empty, message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning: ", message);
		}

		public static void LogError(object message)
		{
			Write("Error: ", message);
		}

		#endregion

		#region Private methods

		private static void Write(string prefix, object message)
		{
			EngineHost.Log?.Invoke(prefix + (message == null ? "Null" : message.ToString()));
		}

		#endregion
	}
}
