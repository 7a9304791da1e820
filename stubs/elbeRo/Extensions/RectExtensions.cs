// Stand-in for the maker's framework (elbeRo): extensions of Rect.
using UnityEngine;

namespace elbeRo.Extensions
{
	/// <summary>Rect helpers.</summary>
	public static class RectExtensions
	{
		#region Methods
		public static Vector2 GetLocalRectPoint(this Rect rect, int index)
		{
			switch (index & 3)
			{
				case 0:
					return new Vector2(rect.xMin, rect.yMin);
				case 1:
					return new Vector2(rect.xMin, rect.yMax);
				case 2:
					return new Vector2(rect.xMax, rect.yMax);
				default:
					return new Vector2(rect.xMax, rect.yMin);
			}
		}
		#endregion
	}
}
