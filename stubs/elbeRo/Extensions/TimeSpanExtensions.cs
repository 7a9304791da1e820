// Stand-in for the maker's framework (elbeRo): extensions of System.TimeSpan (compact countdown text).
using System;

namespace elbeRo.Extensions
{
	/// <summary>TimeSpan helpers.</summary>
	public static class TimeSpanExtensions
	{
		#region Methods
		public static string ToDynamicTimeString(this TimeSpan time, string largestUnit)
		{
			if (time < TimeSpan.Zero)
			{
				time = TimeSpan.Zero;
			}

			string unit = string.IsNullOrEmpty(largestUnit) ? "D" : largestUnit.ToUpperInvariant();
			long totalSeconds = (long)time.TotalSeconds;
			long days = unit == "D" ? totalSeconds / 86400 : 0;
			long hours = unit == "D" || unit == "H" ? (totalSeconds - days * 86400) / 3600 : 0;
			long minutes = unit == "S" ? 0 : (totalSeconds - days * 86400 - hours * 3600) / 60;
			long seconds = totalSeconds - days * 86400 - hours * 3600 - minutes * 60;

			if (days > 0)
			{
				return days + "d " + hours.ToString("00") + "h";
			}

			if (hours > 0)
			{
				return hours + "h " + minutes.ToString("00") + "m";
			}

			if (minutes > 0)
			{
				return minutes + "m " + seconds.ToString("00") + "s";
			}

			return seconds + "s";
		}
		#endregion
	}
}
