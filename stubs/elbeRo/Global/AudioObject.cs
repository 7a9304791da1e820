// Stand-in for the maker's framework (elbeRo): AudioObject, a sound asset (the stand-in holds no audio).
using UnityEngine;

/// <summary>A sound asset that <see cref="AudioManager.Play"/> plays. Audio is a device: it holds nothing.</summary>
public class AudioObject : ScriptableObject
{
}
