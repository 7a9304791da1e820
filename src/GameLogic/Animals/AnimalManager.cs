using System.Collections.Generic;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>Spawns the animals of the player's enclosures into the scene and removes them again.</summary>
	public static class AnimalManager
	{

		#region Variables
		/// <summary>The spawned animals, in spawn order.</summary>
		private static List<AnimalController> animalControllers = new List<AnimalController>();
		#endregion


		#region Methods
		/// <summary>
		/// Spawns every animal of the player's enclosures that is not in the scene yet. Runs after
		/// BuildingManager.Initialize, so the enclosures have their controllers. An animal goes back
		/// to its saved spawnpoint while that is still free, else to a random free one; with none
		/// free it stays unspawned.
		/// </summary>
		/// <param name="player">The player.</param>
		public static void Initialize(IPlayer player)
		{
			List<EnclosureController> enclosures = new List<EnclosureController>();
			BuildingManager.FindAllEnclosures(enclosures, e => !e.IsEmpty);

			for (int i = 0; i < enclosures.Count; i++)
			{
				EnclosureController enclosure = enclosures[i];

				enclosure.Record.ForEachAnimal((animalRecord) =>
				{
					if (animalRecord.Controller != null)
					{
						return;
					}

					Spawnpoint spawnpoint = animalRecord.Spawnpoint;
					if (spawnpoint == null || enclosure.IsSpawnpointTaken(spawnpoint.Guid, animalRecord))
					{
						// Cleared first, so the animal's old place does not count as taken.
						animalRecord.Spawnpoint = null;
						spawnpoint = enclosure.GetRandomFreeSpawnpoint();
					}

					if (spawnpoint != null)
					{
						animalRecord.Spawnpoint = spawnpoint;
						SpawnAnimal(enclosure, animalRecord, spawnpoint);
					}
				});
			}
		}

		/// <summary>Removes every spawned animal from the scene; the records stay as they are.</summary>
		public static void Shutdown()
		{
			int count = animalControllers.Count;
			while (--count >= 0)
			{
				if (count < animalControllers.Count)
				{
					DestroyAnimal(animalControllers[count]);
				}
			}

			animalControllers.Clear();
		}

		/// <summary>
		/// Spawns the animal's model (from the pool) at the spawnpoint, under the enclosure, and
		/// links model, record and enclosure through a new controller.
		/// </summary>
		/// <param name="enclosure">The enclosure.</param>
		/// <param name="animalRecord">The animal.</param>
		/// <param name="spawnpoint">Where it stands.</param>
		/// <returns>The controller, or null without a model or without an agent on it.</returns>
		public static AnimalController SpawnAnimal(EnclosureController enclosure, AnimalRecord animalRecord, Spawnpoint spawnpoint)
		{
			if (!enclosure || animalRecord == null || spawnpoint == null)
			{
				return null;
			}

			GameObject model = animalRecord.Settings ? animalRecord.Settings.Model : null;
			if (!model)
			{
				Debug.LogWarning("Animal " + animalRecord.Guid + " has no model to spawn");
				return null;
			}

			GameObject instance = GameObjectPool.Instantiate(model, enclosure.Enclosure.cachedTransform, spawnpoint.position, spawnpoint.rotation);
			AbstractAnimalAgent agent = instance.GetComponent<AbstractAnimalAgent>();
			if (!agent)
			{
				Debug.LogWarning("The model of animal " + animalRecord.Guid + " has no animal agent");
				GameObjectPool.ReturnToPool(instance);
				return null;
			}

			AnimalController controller = new AnimalController(animalRecord, agent, enclosure);
			animalRecord.Controller = controller;
			agent.Controller = controller;
			enclosure.AddAnimal(controller);
			animalControllers.Add(controller);

			return controller;
		}

		/// <summary>
		/// Removes a spawned animal: unregisters it from its enclosure, returns its model to the pool
		/// and clears the record's controller. Null is ignored.
		/// </summary>
		/// <param name="animalController">The animal.</param>
		public static void DestroyAnimal(AnimalController animalController)
		{
			if (!animalController)
			{
				return;
			}

			animalControllers.Remove(animalController);

			if (animalController.Enclosure)
			{
				animalController.Enclosure.RemoveAnimal(animalController);
			}

			AbstractAnimalAgent agent = animalController.Agent;
			if (agent)
			{
				agent.Controller = null;
				GameObjectPool.ReturnToPool(agent.cachedGameObject);
			}

			if (animalController.AnimalRecord.Controller == animalController)
			{
				animalController.AnimalRecord.Controller = null;
			}
		}
		#endregion

	}

}
