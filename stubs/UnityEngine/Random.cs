// Stand-in for the Unity engine: Random (int ranges exclusive of max, float ranges inclusive).
namespace UnityEngine
{
	/// <summary>Random numbers. Seeded anew on each launch, as the engine does; EngineHost.Reset (the tests) seeds it with a fixed seed, so test runs repeat.</summary>
	public static class Random
	{
		#region Fields

		private static System.Random generator = new System.Random();

		#endregion

		#region Properties

		public static float value
		{
			get { return (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24)); }
		}

		#endregion

		#region Public methods

		/// <summary>Called by EngineHost.Reset, which may come before this class is first used.</summary>
		internal static void Seed(int seed)
		{
			generator = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			// With min > max the truncation gives (max, min], as Unity does.
			return (int)(min + (long)(generator.NextDouble() * ((long)max - min)));
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		#endregion
	}
}
