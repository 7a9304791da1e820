namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>
	/// The player pets an animal of the enclosure (the menu flags the enclosure's PetAnimal, which
	/// spares its animals the night's satisfaction loss): the pet sound plays.
	/// </summary>
	public sealed class PetAnimal : AbstractMinigameAction
	{

		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (this.Enclosure.Record.PetAnimal)
			{
				AudioManager.Play(GameSettings.MinigamePetSettings.PetAudio);
			}
		}
		#endregion

	}

}
