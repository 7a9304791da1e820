using PetHotel.GameLogic.Player;

namespace PetHotel.Events.Player
{
	/// <summary>Sent by LocalPlayer after the world has been shut down.</summary>
	public sealed class PlayerShutdownEvent
	{
		#region Properties
		/// <summary>Gets or sets the player the event is about.</summary>
		public IPlayer Player { get; set; }
		#endregion
	}
}
