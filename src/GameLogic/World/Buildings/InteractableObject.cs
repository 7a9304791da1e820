using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// A toy or a piece of furniture in an enclosure. Its model is shown only while its record is
	/// unlocked.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/World/Buildings/Buildings: Interactable Object")]
	public sealed class InteractableObject : CachedMonoBehaviour {
		[SerializeField]
		[HeaderAttribute("Settings")]
		private InteractableObjectSettings settings = null;

		private GameObject modelInstance = null;
		private Collider cachedCollider = null;

		public InteractableObjectSettings Settings {
			get { return this.settings; }
		}

		/// <summary>
		/// Follows the collider, fetched lazily. With no collider the object reads as not
		/// interactable and setting the value does nothing.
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
		/// Spawns the settings' model (from the pool) when unlocked and returns it when locked.
		/// Calling it again with the same value changes nothing.
		/// </summary>
		public void SetUnlocked(bool unlocked) {
			if (unlocked) {
				if (!this.modelInstance && this.settings && this.settings.Model) {
					this.modelInstance = GameObjectPool.Instantiate(this.settings.Model, this.cachedTransform,
					                                                this.cachedTransform.position,
					                                                this.cachedTransform.rotation);
				}
			}
			else if (this.modelInstance) {
				GameObjectPool.ReturnToPool(this.modelInstance);
				this.modelInstance = null;
			}
		}
	}
}
