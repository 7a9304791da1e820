using elbeRo.Attributes;
using elbeRo.Statemachine;
using UnityEngine;


namespace PetHotel.GameLogic.Minigames
{
	/// <summary>
	/// The settings of a minigame: the statemachine controller its MinigameRuntime runs, and the
	/// menu shown while it runs.
	/// </summary>
	public sealed class MinigameSettings : StatemachineController
	{

		#region Variables
		/// <summary>The image of the minigame, shown on the button that starts it.</summary>
		[Preview(typeof(Sprite))]
		[SerializeField]
		private Sprite image;

		/// <summary>The name of the menu shown while the minigame runs (a child of the MenuManager).</summary>
		[VerifyNotNull]
		[SerializeField]
		private string menuName;
		#endregion


		#region Properties
		/// <summary>Gets the image.</summary>
		/// <value>The image.</value>
		public Sprite Image
		{
			get { return this.image; }
		}

		/// <summary>Gets the name of the menu shown while the minigame runs.</summary>
		/// <value>The menu name.</value>
		public string MenuName
		{
			get { return this.menuName; }
		}
		#endregion

	}

}
