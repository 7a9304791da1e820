// Stand-in for the Unity engine: QualitySettings (the quality levels; the choice is stored only).
namespace UnityEngine
{
	/// <summary>
	/// Graphics quality levels (Unity's default six).
	/// </summary>
	public static class QualitySettings
	{
		#region Fields

		/// <summary>
		/// The chosen level.
		/// </summary>
		private static int level = 5;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the names of the quality levels.
		/// </summary>
		public static string[] names
		{
			get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Chooses a quality level (stored only).
		/// </summary>
		/// <param name="index">The level.</param>
		/// <param name="applyExpensiveChanges">Whether expensive changes apply (ignored).</param>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}

		#endregion
	}
}
