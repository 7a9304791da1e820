using System.Collections.Generic;
using elbeRo;
using elbeRo.Database;
using PetHotel.GameLogic.Quests.Goals;
using UnityEngine;

namespace PetHotel.GameLogic.Quests
{
	/// <summary>A quest: its texts, the goals to reach and the reward.</summary>
	public sealed class QuestSettings : IdAsset
	{
		#region Variables
		/// <summary>The title; a loca id.</summary>
		[LocalizedString]
		[SerializeField]
		private string title;

		/// <summary>The description; a loca id.</summary>
		[LocalizedString]
		[SerializeField]
		private string description;

		/// <summary>The goals, all of which must be reached.</summary>
		[VerifyContiguous]
		[SerializeField]
		private List<AbstractGoal> goals;

		/// <summary>The credits paid when the quest is claimed.</summary>
		[SerializeField]
		private int rewardCredits;
		#endregion


		#region Properties
		/// <summary>Gets the title; a loca id.</summary>
		/// <value>The title.</value>
		public string Title
		{
			get { return this.title; }
		}

		/// <summary>Gets the description; a loca id.</summary>
		/// <value>The description.</value>
		public string Description
		{
			get { return this.description; }
		}

		/// <summary>Gets the goals.</summary>
		/// <value>The goals.</value>
		public List<AbstractGoal> Goals
		{
			get { return this.goals; }
		}

		/// <summary>Gets the credits paid when the quest is claimed.</summary>
		/// <value>The reward credits.</value>
		public int RewardCredits
		{
			get { return this.rewardCredits; }
		}
		#endregion


		#region Methods
		/// <inheritdoc/>
		private void OnEnable()
		{
			// Assets without goals deserialize the list as null.
			if(this.goals == null)
			{
				this.goals = new List<AbstractGoal>();
			}
		}
		#endregion
	}
}
