using PetHotel.GameLogic.Player;

namespace PetHotel.Events.Player
{
	/// <summary>Sent by LocalPlayer once its record is loaded and the world is initialized.</summary>
	public sealed class PlayerInitializedEvent
	{
		#region Properties
		/// <summary>Gets or sets the player the event is about.</summary>
		public IPlayer Player { get; set; }
		#endregion
	}
}
