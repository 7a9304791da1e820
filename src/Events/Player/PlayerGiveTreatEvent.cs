using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.Animals;

namespace PetHotel.Events.Player
{
	/// <summary>Sent by LocalPlayer after an animal got a treat.</summary>
	public sealed class PlayerGiveTreatEvent
	{
		#region Properties
		/// <summary>Gets or sets the player the event is about.</summary>
		public IPlayer Player { get; set; }

		/// <summary>Gets or sets the animal that got the treat.</summary>
		public AnimalRecord Animal { get; set; }
		#endregion
	}
}
