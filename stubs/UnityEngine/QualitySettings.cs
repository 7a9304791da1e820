// Stand-in for the Unity engine: QualitySettings (the quality levels; a choice changes nothing).
namespace UnityEngine
{
	/// <summary>Graphics quality levels (Unity's default six).</summary>
	public static class QualitySettings
	{
		#region Properties

		public static string[] names
		{
			get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; }
		}

		#endregion

		#region Public methods

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
		}

		#endregion
	}
}
