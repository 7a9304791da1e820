// Stand-in for the maker's framework (elbeRo): UGUIDragDropItem, a UI item that can be dragged and dropped.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.UI.UGUI
{
	/// <summary>
	/// A UI item that reports its drags (begin, each move, end) while it is
	/// <see cref="IsDraggable"/>. Subclasses may override the handlers.
	/// </summary>
	public class UGUIDragDropItem : CachedMonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		#region Static
		private static readonly HashSet<UGUIDragDropItem> dragging = new HashSet<UGUIDragDropItem>(ReferenceEqualityComparer.Instance);

		static UGUIDragDropItem()
		{
			EngineHost.Resetting += () => dragging.Clear();
		}

		/// <summary>
		/// Gets whether any live, active item is being dragged.
		/// </summary>
		public static bool IsAnyDrag
		{
			get
			{
				dragging.RemoveWhere(item => !item || !item.gameObject.activeInHierarchy);
				return dragging.Count > 0;
			}
		}
		#endregion

		#region Fields
		private bool isDraggable = true;
		#endregion

		#region Events
		/// <summary>Raised when a drag of this item begins.</summary>
		public event Action<UGUIDragDropItem, PointerEventData> OnBeginDragging;

		/// <summary>Raised on each move of a drag of this item.</summary>
		public event Action<UGUIDragDropItem, PointerEventData> OnDragging;

		/// <summary>Raised when a drag of this item ends (the drop).</summary>
		public event Action<UGUIDragDropItem, PointerEventData> OnEndDragging;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets whether a drag may begin on this item (true by default).
		/// </summary>
		public bool IsDraggable
		{
			get { return this.isDraggable; }
			set { this.isDraggable = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Begins a drag if the item is draggable.
		/// </summary>
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (!this.isDraggable)
			{
				return;
			}

			dragging.Add(this);
			if (this.OnBeginDragging != null)
			{
				this.OnBeginDragging(this, eventData);
			}
		}

		/// <summary>
		/// Reports a move of a drag that began on this item.
		/// </summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (dragging.Contains(this) && this.OnDragging != null)
			{
				this.OnDragging(this, eventData);
			}
		}

		/// <summary>
		/// Ends a drag that began on this item.
		/// </summary>
		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (!dragging.Remove(this))
			{
				return;
			}

			if (this.OnEndDragging != null)
			{
				this.OnEndDragging(this, eventData);
			}
		}
		#endregion
	}
}
