// Stand-in for the Unity engine: Random (int ranges exclusive of max, float ranges inclusive).
namespace UnityEngine
{
	/// <summary>
	/// Random numbers. Seeded with a fixed seed at start and on EngineHost.Reset, so runs repeat.
	/// </summary>
	public static class Random
	{
		#region Fields

		/// <summary>
		/// The generator.
		/// </summary>
		private static System.Random generator = new System.Random(0);

		#endregion

		#region Constructors

		/// <summary>
		/// Reseeds on reset.
		/// </summary>
		static Random()
		{
			EngineHost.Resetting += () => generator = new System.Random(0);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a float in [0, 1], both ends included.
		/// </summary>
		public static float value
		{
			get { return (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24)); }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// An int in [min, max): max is excluded; min is returned when min equals max.
		/// </summary>
		/// <param name="min">The inclusive minimum.</param>
		/// <param name="max">The exclusive maximum.</param>
		/// <returns>The value.</returns>
		public static int Range(int min, int max)
		{
			if (min == max)
			{
				return min;
			}

			return min < max ? (int)(min + (long)(generator.NextDouble() * ((long)max - min))) : (int)(max + 1 + (long)(generator.NextDouble() * ((long)min - max)));
		}

		/// <summary>
		/// A float in [min, max], both ends included.
		/// </summary>
		/// <param name="min">The minimum.</param>
		/// <param name="max">The maximum.</param>
		/// <returns>The value.</returns>
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		#endregion
	}
}
