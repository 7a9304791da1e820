using PetHotel.GameLogic.World.Buildings;

namespace PetHotel.Events.World
{
	/// <summary>Sent by AbstractPlayer after an upgrade level of a building was bought and unlocked.</summary>
	public sealed class BuildingUpgradeEvent
	{
		#region Properties
		/// <summary>Gets or sets the upgraded building.</summary>
		public BuildingRecord Building { get; set; }
		#endregion
	}
}
