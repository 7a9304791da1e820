// Stand-in for the Unity engine: RectTransformUtility (screen points onto UI rectangles).
namespace UnityEngine
{
	/// <summary>Helpers for RectTransforms. Screen and world coincide here (see Camera), so a screen point is cast along +z onto the rectangle's plane.</summary>
	public static class RectTransformUtility
	{
		#region Public methods

		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			Vector3 origin = cam ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f)) : new Vector3(screenPoint.x, screenPoint.y, 0f);
			Vector3 direction = Vector3.forward;
			Vector3 normal = rect.rotation * Vector3.forward;
			float facing = Vector3.Dot(direction, normal);
			if (facing == 0f)
			{
				worldPoint = Vector3.zero;
				return false;
			}

			float distance = Vector3.Dot(rect.position - origin, normal) / facing;
			worldPoint = origin + direction * distance;
			return true;
		}

		#endregion
	}
}
