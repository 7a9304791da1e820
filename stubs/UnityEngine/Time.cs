// Stand-in for the Unity engine: Time (the host's fixed-step simulated clock).
namespace UnityEngine
{
	/// <summary>The simulated clock; EngineHost.Step advances it by EngineHost.FrameTime.</summary>
	public static class Time
	{
		#region Properties

		public static float deltaTime
		{
			get { return EngineHost.FrameTime; }
		}

		public static float time
		{
			get { return (float)(frameCount * (double)EngineHost.FrameTime); }
		}

		public static int frameCount { get; internal set; }

		#endregion
	}
}
