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
			QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1, true);
		}
		#endregion
	}
}
