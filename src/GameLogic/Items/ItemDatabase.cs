using elbeRo.Database;


namespace PetHotel.GameLogic.Items
{

	/// <summary>
	/// Inventory item database.
	/// </summary>
	public sealed class ItemDatabase : AbstractDatabase<ItemSettings>
	{}

}
