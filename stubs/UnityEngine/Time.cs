// Stand-in for the Unity engine: Time (the host's fixed-step simulated clock).
namespace UnityEngine
{
	/// <summary>
	/// The simulated clock; EngineHost.Step advances it by EngineHost.FrameTime.
	/// </summary>
	public static class Time
	{
		#region Properties

		/// <summary>
		/// Gets the duration of a frame (always EngineHost.FrameTime).
		/// </summary>
		public static float deltaTime
		{
			get { return EngineHost.FrameTime; }
		}

		/// <summary>
		/// Gets the simulated time at the start of the current frame.
		/// </summary>
		public static float time
		{
			get { return (float)(frameCount * (double)EngineHost.FrameTime); }
		}

		/// <summary>
		/// Gets the number of frames started.
		/// </summary>
		public static int frameCount { get; internal set; }

		#endregion
	}
}
