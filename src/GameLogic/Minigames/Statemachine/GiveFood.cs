using PetHotel.GameLogic.Player;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>Fills the food bowl of the enclosure with one of its food items (LocalPlayer.GiveFood); a filled bowl or an empty stock refuses it.</summary>
	public sealed class GiveFood : AbstractMinigameAction
	{

		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			LocalPlayer.Instance.GiveFood(this.Enclosure.Record);
		}
		#endregion

	}

}
