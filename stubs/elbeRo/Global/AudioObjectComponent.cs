// Stand-in for the maker's framework (elbeRo): AudioObjectComponent, a playing sound (silent here).
using UnityEngine;

/// <summary>A sound being played. Nothing is heard: the sound's playback ends on the next frame, or when <see cref="Stop"/> is called, and its object goes away.</summary>
public sealed class AudioObjectComponent : MonoBehaviour
{
	#region Methods
	public void Stop()
	{
		Object.Destroy(this.gameObject);
	}

	private void Update()
	{
		// A silent sound has no length, so it has finished by the first frame after it started.
		this.Stop();
	}
	#endregion
}
