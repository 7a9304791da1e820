using UnityEngine;


namespace PetHotel.Camera
{
	/// <summary>A view of the camera: where it stands, where it looks and which gestures are allowed.</summary>
	public sealed class CameraState
	{

		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="CameraState"/> class.</summary>
		/// <param name="position">The position.</param>
		/// <param name="rotation">The rotation.</param>
		/// <param name="flag">The allowed gestures.</param>
		public CameraState(Vector3 position, Quaternion rotation, CameraStateFlag flag)
		{
			this.Position = position;
			this.Rotation = rotation;
			this.Flag = flag;
		}
		#endregion


		#region Properties
		/// <summary>Gets the position.</summary>
		/// <value>The position.</value>
		public Vector3 Position { get; private set; }

		/// <summary>Gets the rotation.</summary>
		/// <value>The rotation.</value>
		public Quaternion Rotation { get; private set; }

		/// <summary>Gets the allowed gestures.</summary>
		/// <value>The flag.</value>
		public CameraStateFlag Flag { get; private set; }
		#endregion

	}

}
