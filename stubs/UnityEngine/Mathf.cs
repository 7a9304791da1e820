// Stand-in for the Unity engine: Mathf (float maths with Unity's semantics).
namespace UnityEngine
{
	using System;

	/// <summary>Float maths as Unity computes it (single precision; rounding halves to even).</summary>
	public static class Mathf
	{
		#region Fields

		public const float PI = (float)Math.PI;

		public const float Deg2Rad = PI / 180f;

		#endregion

		#region Public methods

		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}

		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}

		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static float Clamp01(float f)
		{
			return f < 0f ? 0f : (f > 1f ? 1f : f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		public static float Repeat(float t, float length)
		{
			return Math.Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
		}

		#endregion
	}
}
