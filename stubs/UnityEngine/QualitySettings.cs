// Stand-in for the Unity engine: QualitySettings (the quality levels; the choice is stored only).
namespace UnityEngine
{
	/// <summary>Graphics quality levels (Unity's default six).</summary>
	public static class QualitySettings
	{
		#region Fields

		private static int level = 5;

		#endregion

		#region Properties

		public static string[] names
		{
			get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; }
		}

		#endregion

		#region Public methods

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}

		#endregion
	}
}
