using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.Player
{
	/// <summary>Sent by LocalPlayer after an enclosure was cleaned.</summary>
	public sealed class PlayerCleanEnclosureEvent
	{
		#region Properties
		/// <summary>Gets or sets the player the event is about.</summary>
		public IPlayer Player { get; set; }

		/// <summary>Gets or sets the enclosure.</summary>
		public EnclosureRecord Enclosure { get; set; }
		#endregion
	}
}
