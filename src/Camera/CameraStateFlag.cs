using System;


namespace PetHotel.Camera
{
	/// <summary>The gestures the player may move the camera with.</summary>
	[Flags]
	public enum CameraStateFlag
	{
		/// <summary>Moving the camera with three fingers.</summary>
		ThreeFingerGesture = 1
	}
}
