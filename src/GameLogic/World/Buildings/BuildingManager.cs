/*
 * Keeps a static list of BuildingController objects and answers lookups over them and their
 * enclosures. Initialize finds each active AbstractBuilding, loads or creates its record in the
 * player's data and creates a controller, then starts that building's state machine. Controllers
 * leave the list through RemoveBuilding, called when a building is destroyed, or all together
 * through Shutdown.
 */
using System;
using System.Collections.Generic;
using elbeRo.Serialization;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	public sealed class BuildingManager : Singleton<BuildingManager> {
		public delegate void BuildingDelegate(BuildingController building);

		/// <summary>
		/// Static, so it persists across scene loads until Shutdown disposes and removes each
		/// entry.
		/// </summary>
		private static List<BuildingController> buildingControllers = new List<BuildingController>();

		public static void Initialize(IPlayer player) {
			var playerRecord = player.Record;

			// FindObjectsOfType skips inactive objects, so buildings on them get no controller.
			var buildings = GameObject.FindObjectsOfType<AbstractBuilding>();
			for (int i = 0; i < buildings.Length; i++) {
				var cachedBuilding = buildings[i];
				
				var buildingRecord = playerRecord.Buildings.LoadOrCreateRecord(cachedBuilding.Settings);

				// Buildings whose record comes back null are skipped.
				if (buildingRecord) {
					// Create controller and set reference to record to it
					// Set reference of controller to building
					// Initialize statemachine
					CreateController(buildingRecord, buildings[i]);					
				}
			}
		}

		public static void Shutdown() {
			int count = buildingControllers.Count;
			// Backwards loop disposes each controller and then removes it, keeping indexes valid.
			while (--count >= 0) {
				var temp = buildingControllers[count];
				temp.Dispose();
				buildingControllers.RemoveAt(count);
			}
		}

		private static BuildingController CreateController(BuildingRecord record, AbstractBuilding building) {
			BuildingController controller = null;
			
			// A record that already has a controller is not bound again and null is returned; the
			// constructor sets record.Controller, so the list receives the new controller.
			if (record.Controller == null) {
				controller = new BuildingController(record, building);
				buildingControllers.Add(record.Controller);

				record.Controller = controller;

				building.InitializeStatemachine();
			}

			return controller;
		}

		public static bool TryGetBuilding(AnimalType animalType, out BuildingController building) {
			building = null;

			for (int i = 0; i < buildingControllers.Count; i++) {
				// Returns the first listed building for the animal type; later buildings of the
				// same type are never found.
				if (buildingControllers[i].AnimalType == animalType) {
					building = buildingControllers[i];
					return true;
				}
			}

			return false;
		}

		public static bool RemoveBuilding(BuildingController controller) {
			var result = buildingControllers.Remove(controller);
			// Only a controller still in the list is disposed, so removing the same one twice does
			// nothing more.
			if (result) {
				controller.Dispose();
			}

			return result;
		}

		public void ForEachBuilding(BuildingDelegate callback) {
			// Callbacks run over a copy, so they may remove buildings without disturbing the loop.
			var count = buildingControllers.Count;
			var collection = new BuildingController[count];
			buildingControllers.CopyTo(collection, 0);

			for (int i = 0; i < count; ++i) {
				callback(collection[i]);
			}
		}

		public static void FindAllEnclosures(IList<EnclosureController> results, Predicate<EnclosureController> predicate) {
			for (int i = 0; i < buildingControllers.Count; ++i) {
				buildingControllers[i].FindAll(results, predicate);
			}
		}

		public static int CountAllEnclosure(Predicate<EnclosureController> predicate) {
			var result = 0;

			for (int i = 0; i < buildingControllers.Count; ++i) {
				result += buildingControllers[i].CountAll(predicate);
			}

			return result;
		}

		public static EnclosureController FindFirstEnclosure(Predicate<EnclosureController> predicate) {
			for (int i = 0; i < buildingControllers.Count; ++i) {
				var enclosureController = buildingControllers[i].FindFirst(predicate);
				// Buildings are checked in list order and the first matching enclosure wins.
				if (enclosureController) {
					return enclosureController;
				}
			}

			return null;
		}

		public static void OnDayCycled() {}

		public static bool TryGetBuildingRuntime(BuildingRecord buildingRecord, out BuildingRuntime buildingRuntime) {
			buildingRuntime = null;
			
			// Matched by record reference; a match returns true whatever the controller's Runtime
			// currently holds.
			var controller = buildingControllers.Find(b => b.Record == buildingRecord);
			if (controller) {
				buildingRuntime = controller.Runtime;
				return true;
			}

			return false;
		}
	}
}
