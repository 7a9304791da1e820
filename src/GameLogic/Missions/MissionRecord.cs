/*
 * Holds the saved state of one running mission: the template it came from, the original and target
 * owner, the animals in care, their enclosure and a day counter. The constructor fills the animals
 * through AddAnimal and stores the enclosure through the Enclosure property. OnDayCycled then
 * advances currentDay until DaysLeft drops to zero, and at that point CanFinish reports no error.
 * AverageSatisfaction drives both the debriefing text choice and GetReward, and the briefing
 * methods fill owner, animal and duration names into localized templates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using elbeRo.Database;
using elbeRo.Serialization;
using PetHotel.Database;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Owner;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;

namespace PetHotel.GameLogic.Missions
{
	[Serializable]
	[DataContract]
	public sealed class MissionRecord : SerializedUnique
	{
		/// <summary>
		/// The constructor assigns a MissionSettings here and Settings returns this field as a
		/// MissionSettings, so AssetRef converts implicitly in both directions.
		/// </summary>
		[SerializeField]
		[DataMember]
		AssetRef<MissionSettings> missionSettings;

		[SerializeField]
		[DataMember]
		private OwnerRecord owner;

		[DataMember]
		[SerializeField]
		private OwnerRecord newOwner;

		[SerializeField]
		[DataMember]
		private int duration;

		[SerializeField]
		[DataMember]
		private List<AnimalRecordRef> animals = new List<AnimalRecordRef>();

		[DataMember]
		[SerializeField]
		private EnclosureRecordRef enclosure = new EnclosureRecordRef();

		/// <summary>
		/// Days are counted from 1, so a new mission with duration 3 has DaysLeft 2.
		/// </summary>
		[DataMember]
		[SerializeField]
		private int currentDay = 1;

		[DataMember]
		[SerializeField]
		private float bonusMultiplier = 1f;

		public delegate void AnimalDelegate(AnimalRecord animalRecord);

		/// <summary>
		/// duration defaults to 0, which makes DaysLeft 0 at once, so CanFinish passes immediately
		/// unless a length is given.
		/// </summary>
		public MissionRecord(MissionSettings missionSettings, EnclosureRecord enclosureRecord,
			List<AnimalRecord> animalRecords, OwnerRecord owner, OwnerRecord newOwner = null, int duration = 0)
		{
			this.missionSettings = missionSettings;
			this.owner = owner;
			this.newOwner = newOwner;

			// Going through AddAnimal drops repeats of the same record in animalRecords.
			for (int i = 0; i < animalRecords.Count; i++)
			{
				AddAnimal(animalRecords[i]);
			}

			// Writes into the enclosure ref created by the field initializer, which already exists
			// when the constructor body runs.
			Enclosure = enclosureRecord;

			this.duration = duration;
		}

		[IgnoreDataMember]
		public MissionSettings Settings
		{
			get { return missionSettings; }
		}

		[IgnoreDataMember]
		public int Duration
		{
			get { return duration; }
		}

		[IgnoreDataMember]
		public OwnerRecord NewOwner
		{
			get { return newOwner; }
		}

		[IgnoreDataMember]
		public OwnerRecord Owner
		{
			get { return owner; }
		}

		[IgnoreDataMember]
		public EnclosureRecord Enclosure
		{
			get { return enclosure.Record; }
			set { enclosure.Record = value; }
		}

		[IgnoreDataMember]
		public int DaysLeft
		{
			// Clamped at zero: duration 3 with currentDay 5 gives 0, not -2.
			get { return Mathf.Max(duration - currentDay, 0); }
		}

		[IgnoreDataMember]
		public int CurrentDay
		{
			get { return currentDay; }
			set { currentDay = value; }
		}

		[IgnoreDataMember]
		public int AverageSatisfaction
		{
			get
			{
				int totalSatisfaction = 0;
				for (int i = 0; i < animals.Count; i++)
				{
					totalSatisfaction += animals[i].Record.Satisfaction;
				}

				// Integer division truncates, so satisfactions 3 and 4 average to 3.
				return totalSatisfaction / animals.Count;
			}
		}

		[IgnoreDataMember]
		public List<AnimalRecordRef> Animals
		{
			get { return animals; }
		}

		[IgnoreDataMember]
		public float BonusMultiplier
		{
			get { return bonusMultiplier; }
			set { bonusMultiplier = value; }
		}

		[OnDeserialized]
		void OnDeserialized(StreamingContext sc)
		{
		}

		/// <summary>
		///     Gets the localized briefing.
		/// </summary>
		/// <returns>The localized briefing.</returns>
		public string GetLocalizedBriefing()
		{
			string briefing = Localizer.Get(Settings.Briefing);
			briefing = briefing.Substitute("PETNAME", GetLocalizedAnimalNames());
			// Only the first animal's type fills PETTYPE, even when several animals take part.
			briefing = briefing.Substitute("PETTYPE",
				Localizer.Get(animals[0].Record.Settings.Type.ToString()));
			briefing = briefing.Substitute("OWNERNAME", Localizer.Get(Owner.Name));
			// The singular is used only for a duration of 0 or 1: 1 gives "1 Day" and 3 gives "3
			// Days".
			briefing = briefing.Substitute("DURATION", duration + " " + (duration > 1
				? Localizer.Get("Days")
				: Localizer.Get("Day")));
			briefing = briefing.Substitute("NEWOWNER", Localizer.Get(NewOwner.Name));

			return briefing;
		}

		/// <summary>
		///     Gets the localized debriefing.
		/// </summary>
		/// <returns>The localized debriefing.</returns>
		public string GetLocalizedDebriefing()
		{
			// The template is chosen by the truncated average satisfaction. The same placeholders
			// as in the briefing are then filled, with the target owner going into NEWOWNERNAME.
			string debriefing = Localizer.Get(Settings.GetDebriefingLocaId(AverageSatisfaction));
			debriefing = debriefing.Substitute("PETNAME", GetLocalizedAnimalNames());
			debriefing = debriefing.Substitute("OWNERNAME", Localizer.Get(Owner.Name));
			debriefing = debriefing.Substitute("DURATION", duration + " " + (duration > 1
				? Localizer.Get("Days")
				: Localizer.Get("Day")));
			debriefing = debriefing.Substitute("NEWOWNERNAME", Localizer.Get(NewOwner.Name));

			return debriefing;
		}

		public string GetLocalizedAnimalNames()
		{
			if (animals.Count == 1)
			{
				return animals[0].Record.GetLocalizedName();
			}
			// Several animals use a template for that count, such as PetNames2, whose PETNAME0 and
			// PETNAME1 slots take the names in list order.
			string petNames = Localizer.Get("PetNames" + animals.Count);
			for (int i = 0; i < animals.Count; i++)
			{
				petNames = petNames.Substitute("PETNAME" + i, animals[i].Record.GetLocalizedName());
			}
			return petNames;
		}

		public MissionFinishError CanFinish()
		{
			// None is returned only when DaysLeft is zero, that is once currentDay reaches
			// duration.
			MissionFinishError missionErrorCode = MissionFinishError.None;

			if (DaysLeft > 0)
			{
				missionErrorCode |= MissionFinishError.AlreadyFinished;
			}

			return missionErrorCode;
		}

		public void OnDayCycled()
		{
			CurrentDay++;
		}

		/// <summary>
		///     Adds the animal to the mission.
		/// </summary>
		/// <param name="animalRecord">Animal record.</param>
		/// <returns>Success.</returns>
		public bool AddAnimal(AnimalRecord animalRecord)
		{
			// Records are compared with ==, so adding the same record twice returns false and
			// leaves the list unchanged.
			AnimalRecordRef record = animals.Find(a => a.Record == animalRecord);
			if (record != null)
			{
				return false;
			}
			animals.Add(new AnimalRecordRef(animalRecord));
			return true;
		}

		/// <summary>
		///     Removes the animal from the mission.
		/// </summary>
		/// <param name="animalRecord">Animal record.</param>
		/// <returns>Success.</returns>
		public bool RemoveAnimal(AnimalRecord animalRecord)
		{
			AnimalRecordRef record = animals.Find(a => a.Record == animalRecord);
			if (record != null)
			{
				return animals.Remove(record);
			}
			return false;
		}

		public AnimalRecord GetAnimal(int index)
		{
			if (index >= 0 && index < animals.Count)
			{
				// The stored ref converts implicitly to its AnimalRecord. An out-of-range index
				// gives null instead of throwing.
				return animals[index];
			}
			return null;
		}

		/// <summary>
		///     Runs the chosen delegate for each animal in mission
		/// </summary>
		/// <param name="callback">Callback.</param>
		public void ForEachAnimal(AnimalDelegate callback)
		{
			int count = animals.Count;
			// Iterating over a copy lets the callback add or remove animals without disturbing
			// this loop. Animals it adds are not visited.
			AnimalRecordRef[] animal = new AnimalRecordRef[count];
			animals.CopyTo(animal, 0);
			for (int i = 0; i < count; i++)
			{
				callback(animal[i]);
			}
		}

		public int GetReward()
		{
			// Credits scale with the full planned duration, not with the days actually played.
			int durationCredits = Duration * GameSettings.RewardPerDay;
			int satisfactionCredits = Settings.UseDefaultReward
				? GameSettings.GetReward(AverageSatisfaction)
				: Settings.RewardCredits;

			// A multiplier of zero or below counts as 1. For example, 75 credits in total at 1.5
			// gives 112.5, which is floored to 112.
			float clampedMultiplier = BonusMultiplier > 0f ? BonusMultiplier : 1f;
			return Mathf.FloorToInt((durationCredits + satisfactionCredits) * clampedMultiplier);
		}
	}
}
