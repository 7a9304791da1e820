using PetHotel.GameLogic.Animals;
using UnityEngine;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>
	/// The end of the shower: the animal is happier, and after a short delay (so the menu still
	/// shows the finished stages) the minigame stops and the enclosure minigame comes back.
	/// </summary>
	public sealed class FinishShower : AbstractMinigameAction
	{

		#region Variables
		/// <summary>The seconds until the minigame stops.</summary>
		[SerializeField]
		private float delay;
		#endregion


		#region Methods
		/// <inheritdoc />
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			MinigameRuntime runtime = this.Runtime;
			(runtime.Target as AnimalController).AnimalRecord.Satisfaction += 1;
			Coroutine.WaitForSeconds(this.delay, () => MinigameRuntimeManager.StopMinigame(runtime));
		}
		#endregion

	}

}
