using System;
using System.Collections;
using System.Collections.Generic;
using elbeRo;
using elbeRo.Database;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Owner;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;

namespace PetHotel.GameLogic.Missions
{
	/// <summary>
	/// Makes up missions for free enclosures and offers them to the player one at a time, and
	/// finishes due missions at the start of a day.
	/// </summary>
	public sealed class MissionManager : Singleton<MissionManager>
	{
		#region Variables
		/// <summary>The current player, or null when not initialized.</summary>
		private static IPlayer currentPlayer;

		/// <summary>The routines started by the manager itself.</summary>
		private static List<Coroutine> routines = new List<Coroutine>();

		/// <summary>
		/// Set while a mission is offered or finished and the player's answer is awaited, so
		/// routines running side by side show one mission at a time.
		/// </summary>
		private static bool isWaitingForPlayer;
		#endregion


		#region Methods
		/// <summary>
		/// Starts for a player; missions are offered for the free enclosures of unlocked buildings
		/// right away, e.g. on a new game.
		/// </summary>
		/// <param name="player">The player.</param>
		public static void Initialize(IPlayer player)
		{
			MissionManager.currentPlayer = player;
			MissionManager.isWaitingForPlayer = false;

			List<EnclosureRecord> enclosures = MissionManager.GetFreeEnclosures(player);

			if(enclosures.Count > 0)
			{
				MissionManager.routines.Add(Coroutine.Create(MissionManager.Instance.StartMissions(player, enclosures)));
			}
		}

		/// <summary>Stops the manager's routines and forgets the player; other routines stop at their next step.</summary>
		public static void Shutdown()
		{
			for(int i = 0; i < MissionManager.routines.Count; i++)
			{
				if(MissionManager.routines[i] != null)
				{
					MissionManager.routines[i].KillCoroutine();
				}
			}

			MissionManager.routines.Clear();
			MissionManager.currentPlayer = null;
			MissionManager.isWaitingForPlayer = false;
		}

		/// <summary>
		/// Offers a new mission for each enclosure of the list, in order, and waits for the
		/// player's answer before the next one. Missing, locked and occupied enclosures are skipped.
		/// </summary>
		/// <returns>The routine.</returns>
		/// <param name="player">The player.</param>
		/// <param name="enclosures">The enclosures.</param>
		public IEnumerator StartMissions(IPlayer player, List<EnclosureRecord> enclosures)
		{
			// Offers start on the next frame, once whoever started the routine has finished.
			yield return null;

			for(int i = 0; i < enclosures.Count; i++)
			{
				while(MissionManager.isWaitingForPlayer)
				{
					if(MissionManager.currentPlayer != player)
					{
						yield break;
					}

					yield return null;
				}

				if(MissionManager.currentPlayer != player)
				{
					yield break;
				}

				EnclosureRecord enclosure = enclosures[i];

				if(!enclosure || !enclosure.IsUnlocked || !enclosure.IsEmpty)
				{
					continue;
				}

				MissionRecord missionRecord = MissionManager.CreateMission(player, enclosure);

				if(!missionRecord)
				{
					continue;
				}

				bool answered = false;
				MissionManager.isWaitingForPlayer = true;

				player.TryAcceptMission(missionRecord, (result) => { answered = true; });

				while(!answered)
				{
					if(MissionManager.currentPlayer != player)
					{
						yield break;
					}

					yield return null;
				}

				MissionManager.isWaitingForPlayer = false;
			}
		}

		/// <summary>
		/// Starts the morning: finishes the given due missions one after the other, then offers
		/// missions for the free enclosures.
		/// </summary>
		/// <param name="player">The player.</param>
		/// <param name="dueMissions">The missions to finish.</param>
		public void StartDay(IPlayer player, List<MissionRecord> dueMissions)
		{
			if(MissionManager.currentPlayer != player)
			{
				return;
			}

			MissionManager.routines.Add(Coroutine.Create(this.StartDayRoutine(player, dueMissions)));
		}

		/// <summary>The morning routine of <see cref="StartDay"/>.</summary>
		/// <returns>The routine.</returns>
		/// <param name="player">The player.</param>
		/// <param name="dueMissions">The missions to finish.</param>
		private IEnumerator StartDayRoutine(IPlayer player, List<MissionRecord> dueMissions)
		{
			for(int i = 0; i < dueMissions.Count; i++)
			{
				while(MissionManager.isWaitingForPlayer)
				{
					if(MissionManager.currentPlayer != player)
					{
						yield break;
					}

					yield return null;
				}

				if(MissionManager.currentPlayer != player)
				{
					yield break;
				}

				bool answered = false;
				MissionManager.isWaitingForPlayer = true;

				player.TryFinishMission(dueMissions[i], (error) => { answered = true; });

				while(!answered)
				{
					if(MissionManager.currentPlayer != player)
					{
						yield break;
					}

					yield return null;
				}

				MissionManager.isWaitingForPlayer = false;
			}

			IEnumerator offers = this.StartMissions(player, MissionManager.GetFreeEnclosures(player));

			while(offers.MoveNext())
			{
				yield return offers.Current;
			}
		}

		/// <summary>Gets the unlocked, empty enclosures of the player's unlocked buildings that are in the scene.</summary>
		/// <returns>The enclosures, in building order.</returns>
		/// <param name="player">The player.</param>
		private static List<EnclosureRecord> GetFreeEnclosures(IPlayer player)
		{
			List<EnclosureRecord> enclosures = new List<EnclosureRecord>();

			player.Record.Buildings.ForEachBuilding((building) =>
			{
				if(building.IsUnlocked)
				{
					building.ForEachEnclosure((enclosure) =>
					{
						if(enclosure.IsUnlocked && enclosure.IsEmpty && enclosure.Controller)
						{
							enclosures.Add(enclosure);
						}
					});
				}
			});

			return enclosures;
		}

		/// <summary>
		/// Makes up a mission for an enclosure from a random mission of the database that fits
		/// the enclosure's building: its animals, owners and duration.
		/// </summary>
		/// <returns>The mission, or null if none fits.</returns>
		/// <param name="player">The player.</param>
		/// <param name="enclosure">The enclosure.</param>
		private static MissionRecord CreateMission(IPlayer player, EnclosureRecord enclosure)
		{
			BuildingSettings building = enclosure.Settings.Building;

			if(!building)
			{
				return null;
			}

			AbstractDatabase<MissionSettings> database;

			if(!Data.TryGetDatabase(out database))
			{
				Debug.LogError("MissionManager: there is no mission database.");
				return null;
			}

			AnimalType buildingType = building.AnimalType;

			// Unique missions are offered until they are accepted once.
			List<MissionSettings> candidates = database.FindAll((m) =>
			{
				return m && (m.AnimalType & buildingType) != 0 && !(m.Unique && player.Record.HasPlayedMission(m));
			});

			if(candidates.Count == 0)
			{
				return null;
			}

			MissionSettings settings = candidates.RandomElement();
			AnimalType animalType = settings.AnimalType & buildingType;

			List<AnimalRecord> animals = new List<AnimalRecord>();
			int numAnimals = Mathf.Max(1, settings.NumAnimals.RandomRange());

			for(int i = 0; i < numAnimals; i++)
			{
				AnimalSettings animalSettings = settings.GetRandomAnimal(player, animalType);

				if(!animalSettings)
				{
					break;
				}

				// A unique animal is never in two places at once.
				if(animalSettings.Unique && (animals.Exists((a) => { return a.Settings == animalSettings; }) || MissionManager.IsAnimalPresent(player, animalSettings)))
				{
					continue;
				}

				Gender gender = MissionManager.GetRandomGender(settings.Gender);
				string name = settings.RandomAnimalName ? AnimalSettings.GetRandomAnimalName(animalSettings.Type, gender) : settings.AnimalName;
				int satisfaction = Mathf.Clamp(settings.Satisfaction.RandomRange(), 1, 4);

				animals.Add(new AnimalRecord(animalSettings, name, gender, satisfaction));
			}

			if(animals.Count == 0)
			{
				return null;
			}

			OwnerSettings owner = settings.GetOwner();
			string ownerName = settings.GetOwnerName(owner);
			OwnerSettings newOwner = settings.GetNewOwner(owner);
			string newOwnerName = settings.GetNewOwnerName(newOwner, ownerName);
			int duration = Mathf.Max(1, settings.Duration.RandomRange());

			return new MissionRecord(settings, enclosure, animals, new OwnerRecord(owner, ownerName), new OwnerRecord(newOwner, newOwnerName), duration);
		}

		/// <summary>Gets whether an animal of the given kind lives in one of the player's enclosures.</summary>
		/// <returns><c>true</c> if present.</returns>
		/// <param name="player">The player.</param>
		/// <param name="animalSettings">The animal.</param>
		private static bool IsAnimalPresent(IPlayer player, AnimalSettings animalSettings)
		{
			bool present = false;

			player.Record.Buildings.ForEachEnclosure((enclosure) =>
			{
				enclosure.ForEachAnimal((animalRecord) =>
				{
					present |= animalRecord.Settings == animalSettings;
				});
			});

			return present;
		}

		/// <summary>Picks one gender at random among those set in a mask.</summary>
		/// <returns>A single gender.</returns>
		/// <param name="mask">The allowed genders.</param>
		private static Gender GetRandomGender(Gender mask)
		{
			List<Gender> genders = new List<Gender>();

			foreach(Gender gender in Enum.GetValues(typeof(Gender)))
			{
				if((mask & gender) != 0)
				{
					genders.Add(gender);
				}
			}

			if(genders.Count == 0)
			{
				genders.AddRange((Gender[])Enum.GetValues(typeof(Gender)));
			}

			return genders[UnityEngine.Random.Range(0, genders.Count)];
		}
		#endregion
	}
}
