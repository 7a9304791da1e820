/*
 * Bowl that shows a pooled model and drives its Animator between empty, half-filled and filled
 * looks, with an optional pooled highlight effect. The model is spawned on enable and returned to
 * the pool when a level load starts. Assigning the model through Instance refreshes the cached
 * Animator in play mode. UpdateState either jumps straight to a state or fires a trigger so the
 * Animator transitions there.
 */
using elbeRo;
using elbeRo.Attributes;
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	[AddComponentMenu("PetHotel/GameLogic/World/Buildings/Buildings: Bowl")]
	[ExecuteInEditMode]
	public sealed class Bowl : CachedMonoBehaviour, IEnclosureDragTarget {
		
		/// <summary>
		/// Exposed through the IEnclosureDragTarget DragTarget property; defaults to Move.
		/// </summary>
		[SerializeField]
		private DragTargetType dragTarget = DragTargetType.Move;
				
		[VerifyNotNull]
		[SerializeField]
		[HeaderAttribute("Visuals")]
		private GameObject model = null;

		/// <summary>
		/// State names are played directly when UpdateState gets immediately true; the trigger
		/// names are used otherwise.
		/// </summary>
		[HeaderAttribute("States")]
		[AnimatorState(Target = "model")]
		[SerializeField]
		private string emptyState = null;
		[AnimatorState(Target = "model")]
		[SerializeField]
		private string halfFilledState = null;
		[AnimatorState(Target = "model")]
		[SerializeField]
		private string filledState = null;

		[AnimatorParameter(AnimatorControllerParameterType.Trigger, Target = "model")]
		[HeaderAttribute("Trigger")]
		[SerializeField]
		private string emptyTrigger = null;
		[SerializeField]
		[AnimatorParameter(AnimatorControllerParameterType.Trigger, Target = "model")]
		private string halfFilledTrigger = null;
		[AnimatorParameter(AnimatorControllerParameterType.Trigger, Target = "model")]
		[SerializeField]
		private string filledTrigger = null;

		[SerializeField]
		[HeaderAttribute("Highlight")]
		private GameObject highlightFX = null;
		/// <summary>
		/// Added to the bowl's position when the highlight is spawned.
		/// </summary>
		[SerializeField]
		private Vector3 highlightOffset = Vector3.zero;

		private Animator cachedAnimator = null;

		private GameObject instance = null;
		private GameObject highlightInstance = null;

		/// <summary>
		/// In play mode the setter re-reads the Animator from the children so it follows the new
		/// model; in edit mode the cached Animator is left as is.
		/// </summary>
		private GameObject Instance {
			get { return this.instance; }
			set {
				this.instance = value;

				if (Application.isPlaying) {
					if (this.instance) {
						this.cachedAnimator = GetComponentInChildren<Animator>();
					} else {
						this.cachedAnimator = null;
					}
				}
			}
		}

		public DragTargetType DragTarget {
			get { return this.dragTarget; }
		}

		protected override void Awake() {
			base.Awake();
			
			// Starts as empty and locked, which deactivates the bowl if an Animator already exists
			// among its children.
			this.cachedAnimator = GetComponentInChildren<Animator>();
			
			UpdateState(BowlState.Empty, false, true);
		}

		protected override void OnEnable() {
			base.OnEnable();
			
			if (Application.isPlaying) {
				SceneManager.OnStartLoadLevel += HandleStartLoadLevelEvent;
			}

			SetModel(this.model);
		}

		private void OnDisable() {
			if (Application.isPlaying) {
				SceneManager.OnStartLoadLevel -= HandleStartLoadLevelEvent;
			}
		}

		public void UpdateState(BowlState state, bool unlocked, bool immediately) {
			// Without an Animator nothing changes, not even the active flag.
			if (!this.cachedAnimator) {
				return;
			}
			
			// A locked bowl is hidden by deactivating its own GameObject before the animation is
			// chosen.
			this.cachedGameObject.SetActive(unlocked);
			
			// Example: Filled with immediately false sets filledTrigger; with true it plays
			// filledState at once.
			switch (state) {
				case BowlState.Empty:
					if (immediately) {
						this.cachedAnimator.Play(this.emptyState);
					}
					else {
						this.cachedAnimator.SetTrigger(this.emptyTrigger);
					}
					break;
				case BowlState.WasFilled:
					if (immediately) {
						this.cachedAnimator.Play(this.halfFilledState);
					} else {
						this.cachedAnimator.SetTrigger(this.halfFilledTrigger);
					}
					break;
				case BowlState.Filled:
					if (immediately) {
						
						this.cachedAnimator.Play(this.filledState);
					}
					else {
						this.cachedAnimator.SetTrigger(this.filledTrigger);
					}
					break;
			}
		}

		public void SetModel(GameObject modelPrefab) {
			// Goes through the Instance property rather than the field so the Animator cache
			// follows the model.
			if (this.Instance) {
				GameObjectPool.ReturnToPool(this.instance);
				this.Instance = null;
			}

			if (modelPrefab) {
				this.Instance = GameObjectPool.Instantiate(modelPrefab, this.cachedTransform,
				                                           this.cachedTransform.position,
				                                           this.cachedTransform.rotation);
			}
		}

		public GameObject GetModel() {
			return this.Instance;
		}
		
		private void HandleStartLoadLevelEvent(string sceneName) {
			SetModel(null);
		}

		public void ShowHighlight(bool show) {
			if (show) {
				// A call with true spawns a highlight unless one is already shown.
				if (this.highlightFX && !this.highlightInstance) {
					this.highlightInstance = GameObjectPool.Instantiate(this.highlightFX, this.cachedTransform,
					                                                    this.cachedTransform.position +
					                                                    this.highlightOffset);
				}
			}
			else {
				// Hiding returns the highlight to the pool; hiding again does nothing.
				if (this.highlightInstance) {
					GameObjectPool.ReturnToPool(this.highlightInstance);
					this.highlightInstance = null;
				}
			}
		}
	}
}
