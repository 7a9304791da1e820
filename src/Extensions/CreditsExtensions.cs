using System.Globalization;

namespace PetHotel.Extensions
{
	/// <summary>Formatting of credit amounts for display.</summary>
	public static class CreditsExtensions
	{
		#region Methods
		/// <summary>
		/// Formats an amount of credits with group separators in the culture of the current
		/// language (the localized "CultureInfo" text names it), e.g. 12500 as "12,500" in English.
		/// </summary>
		/// <returns>The formatted amount.</returns>
		/// <param name="credits">The amount of credits.</param>
		public static string ToCredits(this int credits)
		{
			return credits.ToString("N0", CreditsExtensions.GetCulture());
		}

		/// <summary>
		/// Gets the culture named by the current language, or the invariant culture when the name
		/// is missing or unknown.
		/// </summary>
		/// <returns>The culture.</returns>
		private static CultureInfo GetCulture()
		{
			string name = Localizer.Get("CultureInfo", string.Empty);

			if(!string.IsNullOrEmpty(name))
			{
				try
				{
					return CultureInfo.GetCultureInfo(name);
				}
				catch(CultureNotFoundException)
				{
				}
			}

			return CultureInfo.InvariantCulture;
		}
		#endregion
	}
}
