using PetHotel.GameLogic.Player;


namespace PetHotel.GameLogic.Tutorial
{
	/// <summary>
	/// Keeps the player that the tutorial guides while the world is running; LocalPlayer sets it
	/// up with the other managers and shuts it down with them.
	/// </summary>
	public static class TutorialManager
	{

		#region Variables
		/// <summary>The player being guided, or null while no world runs.</summary>
		private static IPlayer player;
		#endregion


		#region Methods
		/// <summary>Starts guiding the player.</summary>
		/// <param name="player">The player.</param>
		public static void Initialize(IPlayer player)
		{
			TutorialManager.player = player;
		}

		/// <summary>Stops guiding.</summary>
		public static void Shutdown()
		{
			player = null;
		}
		#endregion

	}

}
