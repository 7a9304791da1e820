/*
 * Base component for a placed building. It caches its child enclosures and collider, keeps one
 * pooled model under its transform, and runs the building's state machine once a
 * BuildingController is attached. BuildingManager creates the controller and then calls
 * InitializeStatemachine, and Update forwards each frame to the runtime. The model is spawned on
 * enable and handed back to the pool when a level starts loading.
 */
using elbeRo;
using elbeRo.Attributes;
using elbeRo.Statemachine;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	[DisallowMultipleComponent]
	[ExecuteInEditMode]
	public abstract class AbstractBuilding : CachedMonoBehaviour {
		[VerifyNotNull]
		[SerializeField]
		[HideInInspector]
		[HeaderAttribute("Settings")]
		private BuildingSettings settings = null;
		[SerializeField]
		[HideInInspector]
		private GameObject modelPrefab = null;

		/// <summary>
		/// Pooled instance currently shown; SetModel returns it to GameObjectPool before spawning
		/// another, so SetModel never leaves two at once.
		/// </summary>
		private GameObject modelInstance = null;

		private BuildingRuntime runtime = null;
		/// <summary>
		/// Filled in Awake, including enclosures on inactive children; BuildingController's
		/// constructor makes one EnclosureController per entry that has settings.
		/// </summary>
		protected Enclosure[] cachedEnclosures = null;
		private Collider cachedCollider = null;
		private Animator cachedAnimator = null;
		
		public BuildingRuntime Runtime {
			get { return this.runtime; }
		}

		public BuildingController Controller { get; set; } = null;

		public BuildingRecord Record {
			get {
				if (this.Controller != null) {
					return this.Controller.Record;
				}
				
				return null;
			}
		}

		public BuildingSettings Settings {
			get { return this.settings; }
		}

		public Enclosure[] Enclosures {
			get { return this.cachedEnclosures; }
		}

		/// <summary>
		/// Interactivity is the enabled flag of this object's Collider; with no Collider the getter
		/// reports false and the setter does nothing.
		/// </summary>
		public bool IsInteractable {
			get {
				if (!this.cachedCollider) {
					this.cachedCollider = GetComponent<Collider>();
				}
				return this.cachedCollider && this.cachedCollider.enabled;
			}
			set {
				if (!this.cachedCollider) {
					this.cachedCollider = GetComponent<Collider>();
				}
				if (this.cachedCollider) {
					this.cachedCollider.enabled = value;
				}
			}
		}

		protected override void Awake() {
			base.Awake();
			
			this.cachedEnclosures = GetComponentsInChildren<Enclosure>(true);
			this.cachedAnimator = GetComponent<Animator>();

			this.IsInteractable = true;
		}

		protected override void OnEnable() {
			base.OnEnable();
            
			// Subscribed only in play mode, matching OnDisable, because the component also runs in
			// the editor.
			if (Application.isPlaying) {
				SceneManager.OnStartLoadLevel += HandleStartLoadLevelEvent;
			}

			this.SetModel(this.modelPrefab);
		}

		private void OnDisable() {
			if (Application.isPlaying) {
				SceneManager.OnStartLoadLevel -= HandleStartLoadLevelEvent;
			}
		}

		protected virtual void OnDestroy() {
			// During shutdown nothing is released; otherwise the runtime is disposed and
			// BuildingManager drops and disposes this building's controller.
			if (!IsApplicationShuttingDown) {
				if (this.runtime != null) {
					this.runtime.Dispose();
				}

				BuildingManager.RemoveBuilding(this.Controller);
			}
		}

		protected virtual void Update() {
			if (this.runtime != null) {
				this.runtime.Update();
			}
		}

		public bool TryGetEnclosurePoint(EnclosureSettings settings, out Enclosure enclosure) {
			enclosure = null;

			// Returns the first cached enclosure whose Settings equals the argument, skipping
			// destroyed entries.
			for (int i = 0, count = this.Enclosures.Length; i < count; ++i) {
				var temp = this.cachedEnclosures[i];

				if (temp && temp.Settings == settings) {
					enclosure = temp;
					return true;
				}
			}

			return false;
		}
		
		public void InitializeStatemachine() {
			// A second call logs an error and keeps the existing runtime.
			if (this.runtime != null) {
				Debug.LogError("Trying to initialize building runtime that is already initialized");
				return;
			}

			if (this.Record != null) {
				this.runtime = new BuildingRuntime(this.Record.Settings, this.Record);
				this.runtime.OnStateEnter += HandleStateEnterEvent;
				this.runtime.OnStateExit += HandleStateExitEvent;
				this.runtime.Start();
			}
		}

		public void ShutdownStatemachine() {
			if (this.runtime) {
				this.runtime.Dispose();
				this.runtime = null;
			}
		}

		private void HandleStateExitEvent(StatemachineRuntime runtime, IState state, IState nextState) {
			// Leaving an UpgradeState unlocks the upgrade record keyed by the hash of the state's
			// unique name; if no such record exists nothing changes.
			if (state is UpgradeState && this.Record.TryGetUpgradeStateRecord(elbeRo.Graphs.GraphUtilities.StringToHash(state.UniqueName), out var upgradeStateRecord)) {
				upgradeStateRecord.Unlocked = true;
			}

			Debug.Log("Building State Exit: " + runtime.Controller.name + ": " + state.UniqueName);
		}

		private void HandleStateEnterEvent(StatemachineRuntime runtime, IState state, IState lastState) {
			Debug.Log("Building State Entered: " + runtime.Controller.name + ": " + state.UniqueName);
		}
		
		public GameObject SetModel(GameObject modelPrefab) {
			// Passing null only clears the model; a prefab is spawned at the building's position
			// and rotation.
			if (this.modelInstance) {
				GameObjectPool.ReturnToPool(this.modelInstance);
				this.modelInstance = null;
			}

			if (modelPrefab) {
				this.modelInstance = GameObjectPool.Instantiate(modelPrefab, this.cachedTransform,
				                                                this.cachedTransform.position,
				                                                this.cachedTransform.rotation);
			}

			return this.modelInstance;
		}
		
		/// <summary>
		/// Clears the model so its pooled instance is handed back when a new level starts loading.
		/// </summary>
		private void HandleStartLoadLevelEvent(string sceneName) {
			SetModel(null);
		}
	}
}
