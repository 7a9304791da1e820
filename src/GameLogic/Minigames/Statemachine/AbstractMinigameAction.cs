using PetHotel.GameLogic.Shared.Statemachine.Actions;
using PetHotel.GameLogic.World.Buildings;


namespace PetHotel.GameLogic.Minigames.Statemachine
{
	/// <summary>The base of the minigame actions: finds the minigame that runs the action's statemachine.</summary>
	public abstract class AbstractMinigameAction : AbstractBlockingAction
	{

		#region Properties
		/// <summary>Gets the running minigame: the runtime of the controller that holds the action's state.</summary>
		/// <value>The runtime.</value>
		protected MinigameRuntime Runtime
		{
			get { return this.Parent.ParentStatemachine.Controller.Runtime as MinigameRuntime; }
		}

		/// <summary>Gets the enclosure the minigame is played on, or null for another target.</summary>
		/// <value>The enclosure.</value>
		protected EnclosureController Enclosure
		{
			get { return this.Runtime.Target as EnclosureController; }
		}
		#endregion

	}

}
