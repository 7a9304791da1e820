// Stand-in for the maker's framework (elbeRo): IAchievement, the marker of achievement assets.
namespace elbeRo.Social.Achievements
{
	/// <summary>An achievement definition. The fragment uses no member of it.</summary>
	public interface IAchievement
	{
	}
}
