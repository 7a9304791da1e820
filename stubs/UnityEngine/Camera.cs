// Stand-in for the Unity engine: Camera (nothing is rendered; screen and world coincide).
namespace UnityEngine
{
	/// <summary>
	/// A camera. With nothing rendered, a screen point is taken as the world point.
	/// </summary>
	public class Camera : Behaviour
	{
		#region Properties

		/// <summary>
		/// Gets or sets the layers the camera renders, one bit per layer (default all).
		/// </summary>
		public int cullingMask { get; set; } = -1;

		#endregion

		#region Public methods

		/// <summary>
		/// Converts a screen point (pixels, z = distance) to a world point: the same coordinates.
		/// </summary>
		/// <param name="position">The screen point.</param>
		/// <returns>The world point.</returns>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		#endregion
	}
}
