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
			Canvas canvas = rectTransform.GetComponentInParent<Canvas>();
			Camera camera = canvas && canvas.renderMode != RenderMode.ScreenSpaceOverlay ? canvas.worldCamera : null;
			Vector3 world;
			RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPoint, camera, out world);
			return world;
		}
		#endregion
	}
}
