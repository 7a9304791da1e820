/*
 * Static helpers that read BuildingSettings assets from the registered database by index, all of
 * them or those matching a predicate, appending to the caller's list without clearing it.
 */
using System;
using System.Collections.Generic;
using elbeRo.Attributes;
using elbeRo.Database;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	public sealed class BuildingDatabase : AbstractDatabase<BuildingSettings> {
		public static void GetAllBuildings(IList<BuildingSettings> buildings) {
			AbstractDatabase<BuildingSettings> database;
			// The result of TryGetDatabase is not checked, so a BuildingSettings database must be
			// registered before either helper runs.
			Data.TryGetDatabase(out database);
			
			var count = database.GetAssetCount();
			for (int i = 0; i < count; i++) {
				buildings.Add(database.GetAssetAt(i));
			}
		}
		
		public static void FindAll(IList<BuildingSettings> buildings, Predicate<BuildingSettings> predicate) {
			AbstractDatabase<BuildingSettings> database;
			Data.TryGetDatabase(out database);
			
			var count = database.GetAssetCount();
			for (int i = 0; i < count; i++) {
				var buildingSettings = database.GetAssetAt(i);
				if (predicate(buildingSettings)) {
					buildings.Add(buildingSettings);
				}
			}
		}
	}
}
