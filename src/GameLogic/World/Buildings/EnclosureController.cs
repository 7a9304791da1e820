using System;
using System.Collections.Generic;
using PetHotel.Camera;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Minigames;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// Links one enclosure in the scene with its saved record: keeps the bowls and interactable
	/// objects in step with the record, knows the animals spawned into it and opens the enclosure
	/// minigame.
	/// </summary>
	public class EnclosureController : IDisposable {
		private List<InteractableObjectController> interactableObjects = new List<InteractableObjectController>();
		private List<AnimalController> animals = new List<AnimalController>();

		/// <summary>
		/// Links record and enclosure both ways, builds a controller for every interactable object
		/// with settings and shows the saved bowl states at once.
		/// </summary>
		public EnclosureController(EnclosureRecord record, Enclosure enclosure) {
			this.Record = record;
			this.Enclosure = enclosure;

			// Two-way links. Dispose clears both of them.
			this.Record.Controller = this;
			this.Enclosure.Controller = this;

			var objects = enclosure.GetComponentsInChildren<InteractableObject>(true);
			for (int i = 0; i < objects.Length; i++) {
				if (objects[i].Settings) {
					var objectRecord = record.LoadOrCreateInteractableObject(objects[i].Settings);
					this.interactableObjects.Add(new InteractableObjectController(objectRecord, objects[i]));
				}
			}

			UpdateState(true);
		}

		public EnclosureRecord Record { get; private set; }

		public Enclosure Enclosure { get; private set; }

		/// <summary>
		/// The controller of the building the enclosure belongs to; the building's controller is
		/// attached before its enclosures are built.
		/// </summary>
		public BuildingController BuildingController {
			get { return this.Record.Building ? this.Record.Building.Controller : null; }
		}

		public bool IsUnlocked {
			get { return this.Record.IsUnlocked; }
		}

		public bool IsEmpty {
			get { return this.Record.IsEmpty; }
		}

		public BowlState FoodBowlState {
			get { return this.Record.FoodBowlState; }
		}

		public BowlState WaterBowlState {
			get { return this.Record.WaterBowlState; }
		}

		/// <summary>Follows the enclosure's collider, like AbstractBuilding.IsInteractable.</summary>
		public bool IsInteractable {
			get { return this.Enclosure && this.Enclosure.IsInteractable; }
			set {
				if (this.Enclosure) {
					this.Enclosure.IsInteractable = value;
				}
			}
		}

		/// <summary>
		/// Opens the enclosure for care: the camera focuses it and the building's enclosure minigame
		/// starts with this controller as its target, which shows the enclosure menu. Refused while
		/// a minigame runs, while the building is locked or without a minigame.
		/// </summary>
		public bool TryInteraction() {
			if (MinigameRuntimeManager.Current) {
				return false;
			}

			var building = this.BuildingController;
			if (!building || !building.IsUnlocked) {
				return false;
			}

			var minigame = building.Record.Settings ? building.Record.Settings.EnclosureMinigame : null;
			if (!minigame) {
				Debug.LogWarning("Building " + building.Record.SettingsId + " has no enclosure minigame");
				return false;
			}

			if (CameraController.Instance) {
				CameraController.Instance.FocusObject(this.Enclosure.cachedTransform, true);
			}

			return MinigameRuntimeManager.StartMinigame(minigame, this);
		}

		public void EnableInteractableObjects(bool enable) {
			for (int i = 0; i < this.interactableObjects.Count; i++) {
				this.interactableObjects[i].IsInteractable = enable;
			}
		}

		/// <summary>Returns the first animal spawned into this enclosure that matches, in spawn order.</summary>
		public AnimalController FindFirst(Predicate<AnimalController> predicate) {
			for (int i = 0, count = this.animals.Count; i < count; ++i) {
				if (predicate(this.animals[i])) {
					return this.animals[i];
				}
			}

			return null;
		}

		/// <summary>
		/// A random spawnpoint of the enclosure that no animal of its record stands on, compared by
		/// Guid; null when all are taken.
		/// </summary>
		public Spawnpoint GetRandomFreeSpawnpoint() {
			var free = new List<Spawnpoint>();
			var spawnpoints = this.Enclosure.Spawnpoints;
			for (int i = 0; i < spawnpoints.Length; i++) {
				if (spawnpoints[i] != null && !IsSpawnpointTaken(spawnpoints[i].Guid, null)) {
					free.Add(spawnpoints[i]);
				}
			}

			return free.Count > 0 ? free[UnityEngine.Random.Range(0, free.Count)] : null;
		}

		/// <summary>Finds a spawnpoint of the enclosure by its Guid, or null.</summary>
		public Spawnpoint GetSpawnpoint(string guid) {
			var spawnpoints = this.Enclosure.Spawnpoints;
			for (int i = 0; i < spawnpoints.Length; i++) {
				if (spawnpoints[i] != null && spawnpoints[i].Guid == guid) {
					return spawnpoints[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Whether an animal of the record other than <paramref name="except"/> stands on the
		/// spawnpoint with that Guid.
		/// </summary>
		public bool IsSpawnpointTaken(string guid, AnimalRecord except) {
			var taken = false;
			this.Record.ForEachAnimal(a => {
				if (a != except && a.SpawnpointId != null && a.SpawnpointId == guid) {
					taken = true;
				}
			});

			return taken;
		}

		/// <summary>
		/// Shows the record on the enclosure: each food or water bowl gets its state and is active
		/// only while the enclosure is unlocked.
		/// </summary>
		public void UpdateState(bool immediately) {
			if (!this.Enclosure) {
				return;
			}

			var bowls = this.Enclosure.Bowls;
			for (int i = 0; i < bowls.Length; i++) {
				if (!bowls[i]) {
					continue;
				}

				switch (bowls[i].DragTarget) {
					case DragTargetType.Food:
						bowls[i].UpdateState(this.Record.FoodBowlState, this.Record.IsUnlocked, immediately);
						break;
					case DragTargetType.Water:
						bowls[i].UpdateState(this.Record.WaterBowlState, this.Record.IsUnlocked, immediately);
						break;
				}
			}
		}

		/// <summary>Registers an animal spawned into this enclosure.</summary>
		public void AddAnimal(AnimalController animal) {
			if (animal && !this.animals.Contains(animal)) {
				this.animals.Add(animal);
			}
		}

		public bool RemoveAnimal(AnimalController animal) {
			return this.animals.Remove(animal);
		}

		/// <summary>Disposes the object controllers and clears both links.</summary>
		public void Dispose() {
			int count = this.interactableObjects.Count;
			while (--count >= 0) {
				this.interactableObjects[count].Dispose();
				this.interactableObjects.RemoveAt(count);
			}

			this.animals.Clear();

			if (this.Record && this.Record.Controller == this) {
				this.Record.Controller = null;
			}

			if (this.Enclosure && this.Enclosure.Controller == this) {
				this.Enclosure.Controller = null;
			}
		}

		/// <summary>Null check by reference only, with no Unity object semantics.</summary>
		public static implicit operator bool(EnclosureController obj) {
			return !ReferenceEquals(obj, null);
		}

		public static bool operator true(EnclosureController obj) {
			return !ReferenceEquals(obj, null);
		}

		public static bool operator false(EnclosureController obj) {
			return ReferenceEquals(obj, null);
		}
	}
}
