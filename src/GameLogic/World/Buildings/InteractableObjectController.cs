using System;

namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>Links one interactable object in the scene with its saved record and shows its lock.</summary>
	public class InteractableObjectController : IDisposable {
		public InteractableObjectController(InteractableObjectRecord record, InteractableObject interactableObject) {
			this.Record = record;
			this.InteractableObject = interactableObject;

			// Dispose clears the link again.
			this.Record.Controller = this;

			UpdateState();
		}

		public InteractableObjectRecord Record { get; private set; }

		public InteractableObject InteractableObject { get; private set; }

		public bool IsInteractable {
			get { return this.InteractableObject && this.InteractableObject.IsInteractable; }
			set {
				if (this.InteractableObject) {
					this.InteractableObject.IsInteractable = value;
				}
			}
		}

		/// <summary>
		/// Shows the object's model while the record is unlocked; called again whenever the record's
		/// unlocked flag is set.
		/// </summary>
		public void UpdateState() {
			if (this.InteractableObject) {
				this.InteractableObject.SetUnlocked(this.Record.IsUnlocked);
			}
		}

		public void Dispose() {
			if (this.Record && this.Record.Controller == this) {
				this.Record.Controller = null;
			}
		}

		/// <summary>Null check by reference only, with no Unity object semantics.</summary>
		public static implicit operator bool(InteractableObjectController obj) {
			return !ReferenceEquals(obj, null);
		}

		public static bool operator true(InteractableObjectController obj) {
			return !ReferenceEquals(obj, null);
		}

		public static bool operator false(InteractableObjectController obj) {
			return ReferenceEquals(obj, null);
		}
	}
}
