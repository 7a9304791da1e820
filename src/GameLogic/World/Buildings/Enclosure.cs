using System.Collections.Generic;
using elbeRo.UI.Menu;
using UnityEngine;
using UnityEngine.EventSystems;

namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// An enclosure of a building in the scene: where its animals stand, its bowls and other drag
	/// targets, and the tap that opens it. The enclosure itself is the drag target of the cleaning
	/// tool.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/World/Buildings/Buildings: Enclosure")]
	public sealed class Enclosure : CachedMonoBehaviour, IEnclosureDragTarget, IPointerClickHandler {
		/// <summary>Null means the enclosure is skipped: it gets no record and no controller.</summary>
		[SerializeField]
		[HeaderAttribute("Settings")]
		private EnclosureSettings settings = null;

		[SerializeField]
		private Spawnpoint[] spawnpoints = new Spawnpoint[0];

		[SerializeField]
		[HeaderAttribute("Highlight")]
		private GameObject highlightFX = null;
		[SerializeField]
		private Vector3 highlightOffset = Vector3.zero;

		private Bowl[] cachedBowls = null;
		private Collider cachedCollider = null;
		private GameObject highlightInstance = null;

		public EnclosureSettings Settings {
			get { return this.settings; }
		}

		public Spawnpoint[] Spawnpoints {
			get { return this.spawnpoints; }
		}

		/// <summary>Null until an EnclosureController has been attached to this enclosure.</summary>
		public EnclosureController Controller { get; set; }

		/// <summary>
		/// The bowls under the enclosure, inactive ones included (a locked enclosure's bowls are
		/// inactive).
		/// </summary>
		public Bowl[] Bowls {
			get {
				if (this.cachedBowls == null) {
					this.cachedBowls = GetComponentsInChildren<Bowl>(true);
				}
				return this.cachedBowls;
			}
		}

		/// <summary>
		/// Every active drag target under the enclosure, the enclosure itself included. Collected on
		/// each read, since bowls turn on and off with the enclosure's lock.
		/// </summary>
		public IEnumerable<IEnclosureDragTarget> DragTargets {
			get { return GetComponentsInChildren<IEnclosureDragTarget>(false); }
		}

		/// <summary>The enclosure takes the cleaning tool.</summary>
		public DragTargetType DragTarget {
			get { return DragTargetType.Clean; }
		}

		/// <summary>
		/// Follows the collider, fetched lazily like AbstractBuilding's. With no collider the
		/// enclosure reads as not interactable and setting the value does nothing.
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

		/// <summary>
		/// Spawns the highlight on true (keeping only the newest) and returns it on false, like a
		/// bowl.
		/// </summary>
		public void ShowHighlight(bool show) {
			if (show) {
				if (this.highlightFX) {
					this.highlightInstance = GameObjectPool.Instantiate(this.highlightFX, this.cachedTransform,
					                                                    this.cachedTransform.position +
					                                                    this.highlightOffset);
				}
			}
			else {
				if (this.highlightInstance) {
					GameObjectPool.ReturnToPool(this.highlightInstance);
					this.highlightInstance = null;
				}
			}
		}

		/// <summary>
		/// A tap opens the enclosure (its minigame). Taps are ignored under a dialog and while the
		/// collider is off; a tap the enclosure refuses goes on to its building, which offers a
		/// locked building for unlocking.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) {
			if (MenuManager.Instance && MenuManager.Instance.IsAnyDialogActive) {
				return;
			}

			if (!this.IsInteractable) {
				return;
			}

			if (this.Controller && this.Controller.TryInteraction()) {
				return;
			}

			var building = GetComponentInParent<Building>();
			if (building) {
				building.OnPointerClick(eventData);
			}
		}
	}
}
