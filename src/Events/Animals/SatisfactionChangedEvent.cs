using PetHotel.GameLogic.Animals;

namespace PetHotel.Events.Animals
{
	/// <summary>Sent when the satisfaction of an animal changed.</summary>
	public sealed class SatisfactionChangedEvent
	{
		#region Properties
		/// <summary>Gets or sets the animal whose satisfaction changed.</summary>
		public AnimalRecord Animal { get; set; }

		/// <summary>Gets or sets the new satisfaction.</summary>
		public int Satisfaction { get; set; }

		/// <summary>Gets or sets the change: the new satisfaction minus the one before.</summary>
		public int Change { get; set; }
		#endregion
	}
}
