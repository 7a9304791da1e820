// Stand-in for the maker's framework (elbeRo): the Substitute string extension for placeholders in localized texts.
/// <summary>String helpers for localized texts.</summary>
public static class StringExtensions
{
	#region Methods
	public static string Substitute(this string text, string key, object value)
	{
		return text.Replace("{" + key + "}", value == null ? string.Empty : value.ToString());
	}
	#endregion
}
