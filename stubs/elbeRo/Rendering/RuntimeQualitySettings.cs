// Stand-in for the maker's framework (elbeRo): RuntimeQualitySettings, choosing the quality level for the device.
using UnityEngine;

namespace elbeRo.Rendering
{
	/// <summary>Quality settings at runtime.</summary>
	public static class RuntimeQualitySettings
	{
		#region Methods
		public static void AutoChooseQualityLevel()
		{
			int count = QualitySettings.names.Length;
			if (count > 0)
			{
				QualitySettings.SetQualityLevel(count - 1, true);
			}
		}
		#endregion
	}
}
