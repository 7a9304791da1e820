// Stand-in for the Unity engine: Mathf (float maths with Unity's semantics).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// Float maths as Unity computes it (single precision; rounding halves to even).
	/// </summary>
	public static class Mathf
	{
		#region Fields

		/// <summary>
		/// Pi as a float.
		/// </summary>
		public const float PI = (float)Math.PI;

		/// <summary>
		/// Degrees to radians.
		/// </summary>
		public const float Deg2Rad = PI / 180f;

		#endregion

		#region Public methods

		/// <summary>The larger of two ints.</summary>
		/// <param name="a">The first value.</param>
		/// <param name="b">The second value.</param>
		/// <returns>The maximum.</returns>
		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}

		/// <summary>The smaller of two ints.</summary>
		/// <param name="a">The first value.</param>
		/// <param name="b">The second value.</param>
		/// <returns>The minimum.</returns>
		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}

		/// <summary>f raised to p, in float.</summary>
		/// <param name="f">The base.</param>
		/// <param name="p">The power.</param>
		/// <returns>The power.</returns>
		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}

		/// <summary>The largest int not above f.</summary>
		/// <param name="f">The value.</param>
		/// <returns>The int.</returns>
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}

		/// <summary>The smallest int not below f.</summary>
		/// <param name="f">The value.</param>
		/// <returns>The int.</returns>
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		/// <summary>The nearest int; halves round to even.</summary>
		/// <param name="f">The value.</param>
		/// <returns>The int.</returns>
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		/// <summary>value clamped to [min, max].</summary>
		/// <param name="value">The value.</param>
		/// <param name="min">The minimum.</param>
		/// <param name="max">The maximum.</param>
		/// <returns>The clamped value.</returns>
		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		/// <summary>f clamped to [0, 1].</summary>
		/// <param name="f">The value.</param>
		/// <returns>The clamped value.</returns>
		public static float Clamp01(float f)
		{
			return f < 0f ? 0f : (f > 1f ? 1f : f);
		}

		/// <summary>Linear interpolation with t clamped to [0, 1].</summary>
		/// <param name="a">The start.</param>
		/// <param name="b">The end.</param>
		/// <param name="t">The fraction.</param>
		/// <returns>The value.</returns>
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		/// <summary>The sine, in float.</summary>
		/// <param name="f">The angle in radians.</param>
		/// <returns>The sine.</returns>
		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		/// <summary>The cosine, in float.</summary>
		/// <param name="f">The angle in radians.</param>
		/// <returns>The cosine.</returns>
		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		/// <summary>Wraps t into [0, length).</summary>
		/// <param name="t">The value.</param>
		/// <param name="length">The period.</param>
		/// <returns>t modulo length, never negative.</returns>
		public static float Repeat(float t, float length)
		{
			return Math.Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
		}

		#endregion
	}
}
