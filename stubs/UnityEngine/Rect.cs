// Stand-in for the Unity engine: Rect (a 2D rectangle).
namespace UnityEngine
{
	using System;

	/// <summary>A rectangle: position of the minimum corner and size.</summary>
	[Serializable]
	public struct Rect
	{
		#region Fields

		public float x;

		public float y;

		public float width;

		public float height;

		#endregion

		#region Constructors

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		#endregion

		#region Properties

		public float xMin
		{
			get { return this.x; }
		}

		public float yMin
		{
			get { return this.y; }
		}

		public float xMax
		{
			get { return this.x + this.width; }
		}

		public float yMax
		{
			get { return this.y + this.height; }
		}

		#endregion
	}
}
