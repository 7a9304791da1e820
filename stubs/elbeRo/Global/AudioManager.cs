// Stand-in for the maker's framework (elbeRo): AudioManager, the entry point to play sounds (silent here).
using UnityEngine;

/// <summary>Plays <see cref="AudioObject"/>s. Audio is a device: nothing is heard.</summary>
public static class AudioManager
{
	#region Methods
	public static AudioObjectComponent Play(AudioObject audio, Transform parent = null)
	{
		if (!audio)
		{
			return null;
		}

		GameObject go = new GameObject("Audio " + audio.name);
		if (parent)
		{
			go.transform.SetParent(parent, false);
		}

		return go.AddComponent<AudioObjectComponent>();
	}
	#endregion
}
