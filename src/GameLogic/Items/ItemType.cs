namespace PetHotel.GameLogic.Items
{
	/// <summary>How an item asset provides its data.</summary>
	public enum ItemType
	{
		/// <summary>The item carries its own data; the default of every item asset.</summary>
		Default = 0,

		/// <summary>The item takes its data from the item it references.</summary>
		Reference = 1
	}
}
