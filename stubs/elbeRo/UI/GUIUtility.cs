// Stand-in for the maker's framework (elbeRo): elbeRo.UI.GUIUtility, finding the camera that renders a layer.
using UnityEngine;

namespace elbeRo.UI
{
	/// <summary>GUI helpers.</summary>
	public static class GUIUtility
	{
		#region Methods
		public static Camera FindCameraForLayer(int layer)
		{
			Camera[] cameras = Object.FindObjectsOfType<Camera>();
			for (int i = 0; i < cameras.Length; i++)
			{
				if ((cameras[i].cullingMask & (1 << layer)) != 0)
				{
					return cameras[i];
				}
			}

			return null;
		}
		#endregion
	}
}
