// Stand-in for the maker's framework (elbeRo): UGUIEventListener, click callbacks on a UI object.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.UI.UGUI
{
	/// <summary>Turns pointer clicks on its object into the <see cref="onPointerClick"/> callback while it is <see cref="Interactable"/>.</summary>
	public sealed class UGUIEventListener : MonoBehaviour, IPointerClickHandler
	{
		#region Fields
		public Action<GameObject> onPointerClick;

		private bool interactable = true;
		#endregion

		#region Properties
		public bool Interactable
		{
			get { return this.interactable; }
			set { this.interactable = value; }
		}
		#endregion

		#region Methods
		public static UGUIEventListener Get(GameObject go)
		{
			UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
			if (!listener)
			{
				listener = go.AddComponent<UGUIEventListener>();
			}

			return listener;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (this.interactable && this.onPointerClick != null)
			{
				this.onPointerClick(this.gameObject);
			}
		}
		#endregion
	}
}
