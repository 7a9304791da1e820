/*
 * Describes one mission template edited as an asset: ranges for duration, animal count and
 * satisfaction, how the owner, target owner and animal are chosen, and overrides for reward and
 * debriefing. Owners and animals marked random are drawn from the databases that
 * Data.TryGetDatabase provides, filtered by flag masks; otherwise the fixed asset is used. The
 * name methods pair with the owner methods: they take the OwnerSettings those return and yield a
 * localization id for OwnerRecord. GetDebriefingLocaId maps a 1-based satisfaction to a text id.
 */
using System.Collections.Generic;
using System.Linq;
using elbeRo;
using elbeRo.Database;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Owner;
using PetHotel.GameLogic.Player;
using UnityEngine;

namespace PetHotel.GameLogic.Missions
{
	public sealed class MissionSettings : IdAsset
	{
		[SerializeField]
		private bool unique;

		[HeaderAttribute("Basic Settings", order = 0)]
		[SerializeField]
		[LocalizedString(order = 1)]
		private string briefing;

		[SerializeField]
		[MinMaxRange(1f, 5f)]
		private MinMaxInt duration = new MinMaxInt(1, 5);

		[EnumFlagMask]
		[SerializeField]
		private AnimalType animalType;

		[Tooltip("Enable this option if the animal should be randomly chosen.")]
		[SerializeField]
		private bool randomAnimal = true;

		[SerializeField]
		[HideIf("randomAnimal", true)]
		private AnimalSettings animal;

		[Tooltip("Enable this option if the animal should get a specific name.")]
		[SerializeField]
		private bool randomAnimalName = true;

		[LocalizedString]
		[SerializeField]
		private string animalName;

		[SerializeField]
		[Header("Owner Settings")]
		private OwnerSetup ownerSetup;

		[Tooltip("If the target owner should differ from the initial owner, enable this option.")]
		[SerializeField]
		private bool useNewOwner;

		[HideIf("useNewOwner", false)]
		[SerializeField]
		private OwnerSetup newOwnerSetup;

		[Header("Animal Settings")]
		[EnumFlagMask]
		[SerializeField]
		private Gender gender = (Gender) ~0;

		[SerializeField]
		[MinMaxRange(1f, 3f)]
		private MinMaxInt numAnimals = new MinMaxInt(1, 1);

		[SerializeField]
		[MinMaxRange(1f, 4f)]
		private MinMaxInt satisfaction = new MinMaxInt(1, 4);

		[Header("Reward Settings")]
		[Tooltip("If this mission should use a custom reward, enable this option.")]
		[SerializeField]
		private bool useDefaultReward = true;

		[SerializeField]
		[HideIf("useDefaultReward", true)]
		private int rewardCredits = 100;

		[SerializeField]
		private bool useDefaultDebriefing = true;

		[VerifyContiguous]
		[SerializeField]
		[HideIf("useDefaultDebriefing", true)]
		private string[] debriefing = {"Debriefing01", "Debriefing02", "Debriefing03", "Debriefing04"};

		[SerializeField]
		private bool canBeSkipped = true;

		public string Briefing
		{
			get { return briefing; }
		}

		public Gender Gender
		{
			get { return gender; }
		}

		public AnimalType AnimalType
		{
			get { return animalType; }
		}

		public bool RandomAnimal
		{
			get { return randomAnimal; }
		}

		public AnimalSettings Animal
		{
			get { return animal; }
		}

		public bool RandomAnimalName
		{
			get { return randomAnimalName; }
		}

		public string AnimalName
		{
			get { return animalName; }
		}

		public bool UseDefaultReward
		{
			get { return useDefaultReward; }
		}

		public int RewardCredits
		{
			get { return rewardCredits; }
		}

		public bool CanBeSkipped
		{
			get { return canBeSkipped; }
		}

		public bool Unique
		{
			get { return unique; }
		}

		public MinMaxInt Satisfaction
		{
			get { return satisfaction; }
		}

		public MinMaxInt Duration
		{
			get { return duration; }
		}

		public MinMaxInt NumAnimals
		{
			get { return numAnimals; }
		}

		/// <summary>
		/// High values reuse the last custom text: satisfaction 1 picks index 0, and 6 picks index
		/// 3 of four.
		/// </summary>
		public string GetDebriefingLocaId(int satisfaction)
		{
			// Custom texts are used when the default debriefing is turned off; like the default
			// texts they take the 1-based satisfaction.
			return useDefaultDebriefing
				? GameSettings.GetDebriefing(satisfaction)
				: debriefing[Mathf.Min(satisfaction - 1, debriefing.Length - 1)];
		}

		OwnerSettings GetOwnerBySetup(OwnerSetup setup)
		{
			if (setup.random)
			{
				AbstractDatabase<OwnerSettings> ownerDatabase;
				Data.TryGetDatabase(out ownerDatabase);
				// Keeps owners that share at least one type flag with the setup. Gender is also
				// checked unless the setup type is exactly Family. For example, type Kid|Adult
				// with gender Female keeps female kids and female adults.
				List<OwnerSettings> owners = ownerDatabase.FindAll(o =>
					(setup.type & o.OwnerType) != 0 &&
					(setup.type == OwnerType.Family || (setup.gender & o.Gender) != 0));
				if (owners.Count > 0)
				{
					// The int overload of Random.Range excludes its upper bound, so every drawn
					// index is valid.
					return owners[Random.Range(0, owners.Count)];
				}
				// No matching owner is treated as a configuration error: it is logged, then an
				// exception is thrown.
				Debug.LogError("There is no owner for the provided owner type " + setup.type + " gender " + setup.gender +
				               " ");
				throw new System.ArgumentOutOfRangeException();
			}

			// Tested through the asset's bool conversion; an unset owner on a non-random setup
			// throws.
			if (setup.owner)
			{
				return setup.owner;
			}
			throw new System.NullReferenceException("The owner is undefined");
		}

		public OwnerSettings GetOwner()
		{
			return GetOwnerBySetup(ownerSetup);
		}

		public OwnerSettings GetNewOwner(OwnerSettings owner)
		{
			if (useNewOwner)
			{
				// Without useNewOwner, the target owner is the same asset that was passed in.
				return GetOwnerBySetup(newOwnerSetup);
			}
			return owner;
		}

		public string GetOwnerName(OwnerSettings ownerSettings)
		{
			// Only ownerSetup's randomName flag is checked, whatever OwnerSettings is passed.
			if (ownerSetup.randomName)
			{
				return OwnerSettings.GetRandomOwnerNameLocaId(ownerSettings);
			}
			return ownerSettings.OwnerName;
		}

		public string GetNewOwnerName(OwnerSettings newOwnerSettings, string ownerName)
		{
			if (useNewOwner)
			{
				if (newOwnerSetup.randomName)
				{
					return OwnerSettings.GetRandomOwnerNameLocaId(newOwnerSettings);
				}
				return newOwnerSettings.OwnerName;
			}
			// Without a separate new owner, the first owner's resolved name is reused, so both
			// names are identical.
			return ownerName;
		}

		public AnimalSettings GetRandomAnimal(IPlayer player, AnimalType animalType)
		{
			if (randomAnimal)
			{
				AbstractDatabase<AnimalSettings> animalDatabase;
				Data.TryGetDatabase(out animalDatabase);
				// Filtering uses the animalType parameter, not the field. An animal must share a
				// type flag and be unlocked for the player.
				List<AnimalSettings> animals =
					animalDatabase.FindAll(animal => (animal.Type & animalType) != 0 && player.Record.IsAnimalUnlocked(animal));
				if (animals.Count > 0)
				{
					return animals.RandomElement();
				}
				Debug.LogError("There is no animal for the provided animal type: " + animalType);
			}
			// Reached when no random candidate exists or randomAnimal is off; the method then
			// falls back to the fixed animal, which may be unset.
			return animal;
		}

		/// <summary>
		/// Shared shape for choosing the first owner and the target owner. random chooses between a
		/// database draw filtered by type and gender and the fixed owner.
		/// </summary>
		[System.Serializable]
		public class OwnerSetup
		{

			[SerializeField]
			public bool random;

			[SerializeField]
			[HideIf("random", true)]
			public OwnerSettings owner;

			[EnumFlagMask(order = 1)]
			[SerializeField]
			public OwnerType type = (OwnerType) ~0;

			[SerializeField]
			[EnumFlagMask]
			public Gender gender = (Gender) ~0;

			[SerializeField]
			public bool randomName = true;
		}
	}
}
