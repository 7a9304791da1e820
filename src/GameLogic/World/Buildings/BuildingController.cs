/*
 * Links a building component with its saved BuildingRecord. The constructor points both at this
 * controller and creates an EnclosureController for each enclosure that has settings, loading or
 * creating that enclosure's record. Queries and callbacks run over that enclosure list, and
 * interactivity changes reach every enclosure and the building. Dispose tears the enclosures down,
 * clears both back-references and shuts the building's state machine.
 */
using System;
using System.Collections.Generic;
using elbeRo.Serialization;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	public class BuildingController : IDisposable {
		public delegate void EnclosureDelegate(EnclosureController enclosure);

		/// <summary>
		/// Holds only enclosures whose component had settings at construction; RemoveEnclosure
		/// disposes what it removes.
		/// </summary>
		private List<EnclosureController> enclosures = new List<EnclosureController>();

		public BuildingController(BuildingRecord record, AbstractBuilding building) {
			this.Building = building;
			this.Record = record;

			// Record.Controller and Building.Controller point here from construction until Dispose
			// clears them.
			this.Record.Controller = this;
			this.Building.Controller = this;
			
			for (int i = 0; i < building.Enclosures.Length; ++i) {
				var cachedEnclosure = building.Enclosures[i];

				// Enclosures without settings get neither a record nor a controller.
				if (cachedEnclosure.Settings) {
					var enclosureRecord = record.LoadOrCreateEnclosure(cachedEnclosure.Settings);
					var enclosureController = new EnclosureController(enclosureRecord, cachedEnclosure);
					enclosures.Add(enclosureController);
				}
			}
		}

		public AbstractBuilding Building { get; private set; }

		public BuildingRuntime Runtime {
			get { return this.Building.Runtime; }
		}

		public BuildingRecord Record { get; private set; }
		
		public bool IsUnlocked {
			get { return this.Record.IsUnlocked; }
		}

		public AnimalType AnimalType {
			get { return this.Record.Settings.AnimalType; }
		}

		public bool IsInteractable {
			get { return this.Building.IsInteractable; }
			set {
				// Enclosures are switched first, then the building's collider.
				ForEachEnclosure(e => e.IsInteractable = value);
				this.Building.IsInteractable = value;
			}
		}

		public void Dispose() {
			int count = this.enclosures.Count;
			// Walking backwards keeps RemoveAt from shifting entries still to visit; each
			// enclosure is disposed before it leaves the list.
			while (--count >= 0) {
				this.enclosures[count].Dispose();
				this.enclosures.RemoveAt(count);
			}

			if (this.Record) {
				this.Record.Controller = null;
			}

			if (this.Building) {
				this.Building.ShutdownStatemachine();
				this.Building.Controller = null;
			}
		}

		public void EnableInteractableObjects(bool enable) {
			ForEachEnclosure(e => e.EnableInteractableObjects(enable));
		}

		public EnclosureController FindFirst(Predicate<EnclosureController> predicate) {
			for (int i = 0, count = this.enclosures.Count; i < count; ++i) {
				if (predicate(this.enclosures[i])) {
					return this.enclosures[i];
				}
			}

			return null;
		}

		public void FindAll(IList<EnclosureController> results, Predicate<EnclosureController> predicate) {
			for (int i = 0, count = this.enclosures.Count; i < count; ++i) {
				if (predicate(this.enclosures[i])) {
					results.Add(this.enclosures[i]);
				}
			}
		}

		public int CountAll(Predicate<EnclosureController> predicate) {
			var result = 0;
			
			for (int i = 0, count = this.enclosures.Count; i < count; ++i) {
				if (predicate(this.enclosures[i])) {
					++result;
				}
			}

			return result;
		}

		public void ForEachEnclosure(EnclosureDelegate callback) {
			// Callbacks run over a copy, so they may add or remove enclosures; ones removed
			// meanwhile are still visited this pass.
			var count = this.enclosures.Count;
			var collection = new EnclosureController[count];
			this.enclosures.CopyTo(collection, 0);

			for (int i = 0; i < count; ++i) {
				callback(collection[i]);
			}
		}

		public bool RemoveEnclosure(EnclosureController controller) {
			var result = this.enclosures.Remove(controller);
			if (result) {
				controller.Dispose();
			}

			return result;
		}

		public GameObject SetModel(GameObject modelPrefab) {
			return this.Building.SetModel(modelPrefab);
		}

		/// <summary>
		/// These operators let a controller be tested in conditions, true whenever the reference is
		/// non-null.
		/// </summary>
		public static implicit operator bool(BuildingController obj) {
			return !ReferenceEquals(obj, null);
		}

		public static bool operator true(BuildingController obj) {
			return !ReferenceEquals(obj, null);
		}

		public static bool operator false(BuildingController obj) {
			return ReferenceEquals(obj, null);
		}
	}
}
