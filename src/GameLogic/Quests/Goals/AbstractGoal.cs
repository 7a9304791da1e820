using UnityEngine;

namespace PetHotel.GameLogic.Quests.Goals
{
	/// <summary>
	/// A goal of a quest: an amount of progress of its kind to reach. Goals are sub-assets of
	/// their <see cref="QuestSettings"/>.
	/// </summary>
	public abstract class AbstractGoal : ScriptableObject
	{
		#region Variables
		/// <summary>The amount to reach.</summary>
		[SerializeField]
		private int amount = 1;
		#endregion


		#region Properties
		/// <summary>Gets the amount to reach.</summary>
		/// <value>The amount.</value>
		public int Amount
		{
			get { return this.amount; }
		}
		#endregion


		#region Methods
		/// <summary>Gets whether progress of this goal's kind counts for this goal.</summary>
		/// <returns><c>true</c> if it counts.</returns>
		/// <param name="progress">The progress.</param>
		public abstract bool Accepts(QuestProgress progress);
		#endregion
	}
}
