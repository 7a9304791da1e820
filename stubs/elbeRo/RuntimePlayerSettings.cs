// Stand-in for the maker's framework (elbeRo): RuntimePlayerSettings, player settings readable at runtime.
using UnityEngine;

namespace elbeRo
{
	/// <summary>Player settings at runtime.</summary>
	public static class RuntimePlayerSettings
	{
		#region Properties
		public static string BundleIdentifier
		{
			get { return Application.identifier; }
		}
		#endregion
	}
}
