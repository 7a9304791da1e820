// Stand-in for the maker's framework (elbeRo): extensions of RectTransform (viewport and screen points to world).
using UnityEngine;

namespace elbeRo.Extensions
{
	/// <summary>RectTransform helpers.</summary>
	public static class RectTransformExtensions
	{
		#region Methods
		public static Vector3 ViewportPointToWorldPoint(this RectTransform rectTransform, Vector2 viewportPoint)
		{
			Rect rect = rectTransform.rect;
			Vector3 local = new Vector3(rect.x + rect.width * viewportPoint.x, rect.y + rect.height * viewportPoint.y, 0f);
			return rectTransform.TransformPoint(local);
		}

		public static Vector3 ScreenPointToWorldPoint(this RectTransform rectTransform, Vector3 screenPoint)
		{
			// Screen and world coincide (see Camera): the point is cast along +z onto the rectangle's plane.
			Vector3 origin = new Vector3(screenPoint.x, screenPoint.y, 0f);
			Vector3 normal = rectTransform.rotation * Vector3.forward;
			return normal.z == 0f ? Vector3.zero : origin + (Vector3.forward * (Vector3.Dot(rectTransform.position - origin, normal) / normal.z));
		}
		#endregion
	}
}
