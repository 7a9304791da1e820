namespace PetHotel.UI.Menus.MinigameEnclosure
{
	using elbeRo.UI.UGUI;
	using UnityEngine;

	/// <summary>
	/// A tool of the shower minigame (shower, soap, towel). Only the tool of the current stage can
	/// be dragged; tools of stages already passed show a hook.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Menus/MinigameShower/UI: MinigameShower DragDropItem")]
	public sealed class UIMinigameShowerDragDropItem : UGUIDragDropItem
	{
		#region Fields
		/// <summary>Shown once the tool's stage is done.</summary>
		[SerializeField, VerifyNotNull]
		private GameObject hook;
		#endregion

		#region Methods
		/// <summary>
		/// Sets the tool for the stage the minigame is in: (true, false) for the current stage,
		/// (false, true) for a stage passed, (false, false) for one not reached.
		/// </summary>
		public void UpdateData(bool isCurrentStage, bool isDone)
		{
			this.IsDraggable = isCurrentStage;
			this.hook.SetActive(isDone);
		}
		#endregion
	}
}
