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
			// Every camera renders every layer here.
			Camera[] cameras = Object.FindObjectsOfType<Camera>();
			return cameras.Length > 0 ? cameras[0] : null;
		}
		#endregion
	}
}
