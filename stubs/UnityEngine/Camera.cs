// Stand-in for the Unity engine: Camera (nothing is rendered; screen and world coincide).
namespace UnityEngine
{
	/// <summary>A camera. With nothing rendered, a screen point is taken as the world point.</summary>
	public class Camera : Behaviour
	{
		#region Properties

		public static Camera main
		{
			get
			{
				foreach (Camera camera in Object.FindObjectsOfType<Camera>())
				{
					if (camera.isActiveAndEnabled)
					{
						return camera;
					}
				}

				return null;
			}
		}

		#endregion

		#region Public methods

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}

		#endregion
	}
}
