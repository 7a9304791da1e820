using elbeRo.Database;
using UnityEngine;

namespace PetHotel.GameLogic.Quests
{
	/// <summary>The quests, offered in database order, and how many can be active at once.</summary>
	public sealed class QuestDatabase : AbstractDatabase<QuestSettings>
	{
		#region Variables
		/// <summary>How many quests can be active at once.</summary>
		[SerializeField]
		private int activeQuests = 3;
		#endregion


		#region Properties
		/// <summary>Gets how many quests can be active at once.</summary>
		/// <value>The number of quest slots.</value>
		public int ActiveQuests
		{
			get { return this.activeQuests; }
		}
		#endregion
	}
}
