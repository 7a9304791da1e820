using elbeRo.Statemachine;


namespace PetHotel.GameLogic.Minigames
{
	/// <summary>
	/// A running minigame: the runtime of its settings' statemachine, plus the object it is played
	/// on (an EnclosureController for the enclosure minigame, an AnimalController for an animal's
	/// own minigame). MinigameRuntimeManager starts, updates and stops it.
	/// </summary>
	public class MinigameRuntime : StatemachineRuntime
	{

		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="MinigameRuntime"/> class.</summary>
		/// <param name="settings">The minigame settings.</param>
		/// <param name="target">The object the minigame is played on.</param>
		public MinigameRuntime(MinigameSettings settings, object target)
			: base(settings)
		{
			this.Settings = settings;
			this.Target = target;
		}
		#endregion


		#region Properties
		/// <summary>Gets the settings.</summary>
		/// <value>The settings.</value>
		public MinigameSettings Settings { get; private set; }

		/// <summary>Gets the object the minigame is played on.</summary>
		/// <value>The target.</value>
		public object Target { get; private set; }
		#endregion


		#region Methods
		/// <summary>
		/// Stops the minigame without a result (the player went back); the menu of the minigame
		/// below, or the HUD, comes back.
		/// </summary>
		public void CancelMinigame()
		{
			MinigameRuntimeManager.StopMinigame(this);
		}
		#endregion

	}

}
