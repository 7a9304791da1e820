using PetHotel.GameLogic.Player;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>Gives the first animal of the enclosure one treat (LocalPlayer.GiveTreat), which makes it happier; one treat per enclosure and day.</summary>
	public sealed class GiveTreat : AbstractMinigameAction
	{

		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			LocalPlayer.Instance.GiveTreat(this.Enclosure.Record.GetAnimal(0));
		}
		#endregion

	}

}
