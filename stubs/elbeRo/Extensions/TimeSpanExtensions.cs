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

			// The game asks for days ("D") as the largest unit only.
			if (time.Days > 0)
			{
				return time.Days + "d " + time.Hours.ToString("00") + "h";
			}

			if (time.Hours > 0)
			{
				return time.Hours + "h " + time.Minutes.ToString("00") + "m";
			}

			if (time.Minutes > 0)
			{
				return time.Minutes + "m " + time.Seconds.ToString("00") + "s";
			}

			return time.Seconds + "s";
		}
		#endregion
	}
}
