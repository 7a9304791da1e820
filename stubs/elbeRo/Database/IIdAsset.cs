// Stand-in for the maker's framework (elbeRo): IIdAsset, an asset found by its id.
namespace elbeRo.Database
{
	/// <summary>An asset with a unique id, by which databases and saved records find it.</summary>
	public interface IIdAsset
	{
		string Id { get; }
	}
}
