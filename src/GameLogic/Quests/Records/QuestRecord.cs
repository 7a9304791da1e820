using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using elbeRo.Database;
using elbeRo.Serialization;
using PetHotel.GameLogic.Quests.Goals;
using UnityEngine;

namespace PetHotel.GameLogic.Quests.Records
{
	/// <summary>
	/// The state of an active quest: the progress of each goal and whether the quest is new,
	/// succeeded and rewarded.
	/// </summary>
	[Serializable]
	[DataContract]
	public sealed class QuestRecord : SerializedUnique
	{
		#region Variables
		/// <summary>The quest.</summary>
		[SerializeField]
		[DataMember]
		private AssetRef<QuestSettings> questSettings;

		/// <summary>The progress of each goal, by goal index.</summary>
		[SerializeField]
		[DataMember]
		private List<int> progress = new List<int>();

		/// <summary>Whether the quest was not looked at yet.</summary>
		[SerializeField]
		[DataMember]
		private bool isNew;

		/// <summary>Whether all goals were reached.</summary>
		[SerializeField]
		[DataMember]
		private bool succeeded;

		/// <summary>Whether the reward was paid.</summary>
		[SerializeField]
		[DataMember]
		private bool rewarded;
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PetHotel.GameLogic.Quests.Records.QuestRecord"/> class
		/// with no progress.
		/// </summary>
		/// <param name="questSettings">The quest.</param>
		public QuestRecord(QuestSettings questSettings)
		{
			this.questSettings = questSettings;
		}
		#endregion


		#region Properties
		/// <summary>Gets the quest.</summary>
		[IgnoreDataMember]
		public QuestSettings Settings
		{
			get { return this.questSettings; }
		}

		/// <summary>Gets or sets the runtime controller while the quest is registered with the QuestManager.</summary>
		[IgnoreDataMember]
		public QuestController Controller { get; set; }

		/// <summary>Gets or sets whether the quest was not looked at yet.</summary>
		[IgnoreDataMember]
		public bool IsNew
		{
			get { return this.isNew; }
			set { this.isNew = value; }
		}

		/// <summary>Gets whether all goals were reached; the reward can then be claimed.</summary>
		[IgnoreDataMember]
		public bool IsSucceeded
		{
			get { return this.succeeded; }
			internal set { this.succeeded = value; }
		}

		/// <summary>Gets whether the reward was paid.</summary>
		[IgnoreDataMember]
		public bool IsRewarded
		{
			get { return this.rewarded; }
			internal set { this.rewarded = value; }
		}

		/// <summary>Gets the progress over all goals, each counted up to its amount.</summary>
		[IgnoreDataMember]
		public int Progress
		{
			get
			{
				List<AbstractGoal> goals = this.Settings.Goals;
				int result = 0;

				for(int i = 0; i < goals.Count; i++)
				{
					result += Math.Min(this.GetProgress(i), goals[i].Amount);
				}

				return result;
			}
		}

		/// <summary>Gets the sum of the amounts of all goals.</summary>
		[IgnoreDataMember]
		public int Target
		{
			get
			{
				List<AbstractGoal> goals = this.Settings.Goals;
				int result = 0;

				for(int i = 0; i < goals.Count; i++)
				{
					result += goals[i].Amount;
				}

				return result;
			}
		}
		#endregion


		#region Methods
		/// <summary>Gets the progress of a goal.</summary>
		/// <returns>The progress.</returns>
		/// <param name="index">The goal index.</param>
		public int GetProgress(int index)
		{
			return index < this.progress.Count ? this.progress[index] : 0;
		}

		/// <summary>Sets the progress of a goal.</summary>
		/// <param name="index">The goal index.</param>
		/// <param name="value">The progress.</param>
		internal void SetProgress(int index, int value)
		{
			while(this.progress.Count <= index)
			{
				this.progress.Add(0);
			}

			this.progress[index] = value;
		}

		/// <summary>Repairs the list, which the serializer leaves null when it was missing.</summary>
		/// <param name="context">The streaming context.</param>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if(this.progress == null)
			{
				this.progress = new List<int>();
			}
		}
		#endregion
	}
}
