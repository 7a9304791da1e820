using elbeRo.UI.Menu;
using PetHotel.GameLogic.Minigames;
using PetHotel.GameLogic.Player;
using PetHotel.UI.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;

namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// The building component of the scene; one per BuildingSettings asset. A tap on a locked
	/// building offers it for unlocking.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/World/Buildings/Buildings: Building")]
	public sealed class Building : AbstractBuilding, IPointerClickHandler {
		/// <summary>
		/// Opens the unlock dialog for a locked building of the running game. Ignored under a dialog,
		/// during a minigame and while the collider is off.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) {
			if (!LocalPlayer.Instance.IsInitialized || !this.Record || this.Record.IsUnlocked) {
				return;
			}

			if (MenuManager.Instance && MenuManager.Instance.IsAnyDialogActive) {
				return;
			}

			if (MinigameRuntimeManager.Current || !this.IsInteractable) {
				return;
			}

			UIUnlockBuildingDialog.Instance.Show(this.Record);
		}
	}
}
