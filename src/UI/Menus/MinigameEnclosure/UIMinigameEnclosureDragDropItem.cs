namespace PetHotel.UI.Menus.MinigameEnclosure
{
	using System;
	using GameLogic.Animals;
	using GameLogic.Minigames;
	using GameLogic.World.Buildings;
	using elbeRo.UI.UGUI;
	using UnityEngine;
	using UnityEngine.EventSystems;

	/// <summary>
	/// A care item of the enclosure menu (food, water, cleaning, treat, petting, custom minigame)
	/// that the player drags into the scene. A drop on a drag target of the same
	/// <see cref="DragTarget"/> raises <see cref="OnTargetHit"/>; treat, petting and custom
	/// minigame items are used on an animal instead.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Menus/MinigamePet/UI: MinigameEnclosure DragDropItem")]
	public sealed class UIMinigameEnclosureDragDropItem : UGUIDragDropItem
	{
		#region Fields
		/// <summary>The kind of target this item is used on.</summary>
		[SerializeField]
		private DragTargetType dragTarget;
		#endregion

		#region Events
		/// <summary>
		/// Raised on a drop on a matching target, with the scene object under the pointer (so
		/// handlers can walk up from it, e.g. to the animal).
		/// </summary>
		public event Action<GameObject> OnTargetHit;
		#endregion

		#region Properties
		/// <summary>Gets the kind of target this item is used on.</summary>
		public DragTargetType DragTarget
		{
			get { return this.dragTarget; }
		}
		#endregion

		#region Methods
		/// <summary>Overrides <see cref="CachedMonoBehaviour.Awake"/></summary>
		protected override void Awake()
		{
			base.Awake();

			this.OnEndDragging += this.HandleEndDraggingEvent;
		}

		/// <summary>
		/// Looks at the object under the pointer at the drop and its parents, inside the enclosure of
		/// the running minigame: an animal for treat, petting and custom minigame items, otherwise a
		/// drag target of the item's kind (a bowl, the enclosure). A drop anywhere else does nothing.
		/// </summary>
		private void HandleEndDraggingEvent(UGUIDragDropItem item, PointerEventData eventData)
		{
			var hit = eventData.pointerCurrentRaycast.gameObject;
			if (!hit)
			{
				hit = eventData.pointerEnter;
			}

			// Only the enclosure of the running minigame (its bowls, itself, its animals) takes the item.
			var enclosure = MinigameRuntimeManager.Current ? MinigameRuntimeManager.Current.Target as EnclosureController : null;
			if (!hit || !enclosure || hit.GetComponentInParent<Enclosure>() != enclosure.Enclosure)
			{
				return;
			}

			bool isHit;
			if (this.dragTarget == DragTargetType.Treat || this.dragTarget == DragTargetType.Pet || this.dragTarget == DragTargetType.CustomMinigame)
			{
				isHit = hit.GetComponentInParent<AbstractAnimalAgent>();
			}
			else
			{
				var target = hit.GetComponentInParent<IEnclosureDragTarget>();
				isHit = target != null && target.DragTarget == this.dragTarget;
			}

			if (isHit && this.OnTargetHit != null)
			{
				this.OnTargetHit(hit);
			}
		}
		#endregion
	}
}
