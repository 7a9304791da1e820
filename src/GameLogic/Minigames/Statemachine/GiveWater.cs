using PetHotel.GameLogic.Player;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>Fills the water bowl of the enclosure (LocalPlayer.GiveWater); a filled bowl refuses it.</summary>
	public sealed class GiveWater : AbstractMinigameAction
	{

		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			LocalPlayer.Instance.GiveWater(this.Enclosure.Record);
		}
		#endregion

	}

}
