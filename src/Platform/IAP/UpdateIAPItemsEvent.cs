namespace PetHotel.Platform.IAP
{
	/// <summary>
	/// Sent by the IAPManager when the store's data for the items (titles, prices) arrived, so the
	/// shop can refresh its rows.
	/// </summary>
	public sealed class UpdateIAPItemsEvent
	{
	}
}
