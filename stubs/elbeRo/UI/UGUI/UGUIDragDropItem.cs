// Stand-in for the maker's framework (elbeRo): UGUIDragDropItem, a UI item that can be dragged and dropped.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.UI.UGUI
{
	/// <summary>A UI item that reports its drags (begin, each move, end) while it is <see cref="IsDraggable"/>. Subclasses may override the handlers.</summary>
	public class UGUIDragDropItem : CachedMonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		#region Static
		private static readonly HashSet<UGUIDragDropItem> dragging = new HashSet<UGUIDragDropItem>(ReferenceEqualityComparer.Instance);

		static UGUIDragDropItem()
		{
			EngineHost.Resetting += () => dragging.Clear();
		}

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
		public event Action<UGUIDragDropItem, PointerEventData> OnBeginDragging;

		public event Action<UGUIDragDropItem, PointerEventData> OnDragging;

		public event Action<UGUIDragDropItem, PointerEventData> OnEndDragging;
		#endregion

		#region Properties
		public bool IsDraggable
		{
			get { return this.isDraggable; }
			set { this.isDraggable = value; }
		}
		#endregion

		#region Methods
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

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (dragging.Contains(this) && this.OnDragging != null)
			{
				this.OnDragging(this, eventData);
			}
		}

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
