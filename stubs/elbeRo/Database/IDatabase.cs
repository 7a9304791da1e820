// Stand-in for the maker's framework (elbeRo): the untyped view of a database, by which Data finds assets by id.
namespace elbeRo.Database
{
	/// <summary>A database seen without its asset type.</summary>
	internal interface IDatabase
	{
		IIdAsset FindAsset(string id);
	}
}
