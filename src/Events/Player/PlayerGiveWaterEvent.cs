using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.Player
{
	/// <summary>Sent by LocalPlayer after the water bowl of an enclosure was filled.</summary>
	public sealed class PlayerGiveWaterEvent
	{
		#region Properties
		/// <summary>Gets or sets the player the event is about.</summary>
		public IPlayer Player { get; set; }

		/// <summary>Gets or sets the enclosure.</summary>
		public EnclosureRecord Enclosure { get; set; }
		#endregion
	}
}
