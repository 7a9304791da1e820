// Stand-in for the Unity engine: Rect (a 2D rectangle).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// A rectangle: position of the minimum corner and size.
	/// </summary>
	[Serializable]
	public struct Rect
	{
		#region Fields

		/// <summary>The minimum x.</summary>
		public float x;

		/// <summary>The minimum y.</summary>
		public float y;

		/// <summary>The width.</summary>
		public float width;

		/// <summary>The height.</summary>
		public float height;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a rectangle.
		/// </summary>
		/// <param name="x">The minimum x.</param>
		/// <param name="y">The minimum y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		#endregion

		#region Properties

		/// <summary>Gets the minimum x.</summary>
		public float xMin
		{
			get { return this.x; }
		}

		/// <summary>Gets the minimum y.</summary>
		public float yMin
		{
			get { return this.y; }
		}

		/// <summary>Gets the maximum x.</summary>
		public float xMax
		{
			get { return this.x + this.width; }
		}

		/// <summary>Gets the maximum y.</summary>
		public float yMax
		{
			get { return this.y + this.height; }
		}

		#endregion
	}
}
