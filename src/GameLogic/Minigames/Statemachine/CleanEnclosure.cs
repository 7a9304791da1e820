using PetHotel.GameLogic.Player;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>Cleans the enclosure (LocalPlayer.CleanEnclosure); a clean one refuses it.</summary>
	public sealed class CleanEnclosure : AbstractMinigameAction
	{

		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			LocalPlayer.Instance.CleanEnclosure(this.Enclosure.Record);
		}
		#endregion

	}

}
