// Stand-in for the maker's framework (elbeRo): ImageExtension.ApplySprite, setting an Image's sprite.
using UnityEngine;
using UnityEngine.UI;

/// <summary>Helpers for UI images.</summary>
public static class ImageExtension
{
	#region Methods
	public static void ApplySprite(this Image image, Sprite sprite, bool setNativeSize = false, bool hideIfNull = true)
	{
		image.sprite = sprite;
		image.enabled = sprite || !hideIfNull;
		if (setNativeSize && sprite)
		{
			image.SetNativeSize();
		}
	}
	#endregion
}
