using PetHotel.GameLogic.Animals;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>
	/// Starts the animal's own minigame (the CustomMinigame parameter, set by the menu) on top of the
	/// enclosure minigame, played on the first animal of the enclosure that offers it.
	/// </summary>
	public sealed class StartCustomMinigame : AbstractMinigameAction
	{

		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			MinigameSettings minigame = this.Runtime.Controller.GetObject("CustomMinigame") as MinigameSettings;
			AnimalController animal = this.Enclosure.FindFirst(a => a.AnimalRecord.Settings.CustomMinigame == minigame);
			if (minigame && animal)
			{
				MinigameRuntimeManager.StartMinigame(minigame, animal);
			}
		}
		#endregion

	}

}
