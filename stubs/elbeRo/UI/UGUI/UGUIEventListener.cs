// Stand-in for the maker's framework (elbeRo): UGUIEventListener, click callbacks on a UI object.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.UI.UGUI
{
	/// <summary>
	/// Turns pointer clicks on its object into the <see cref="onPointerClick"/> callback while it
	/// is <see cref="Interactable"/>.
	/// </summary>
	public sealed class UGUIEventListener : MonoBehaviour, IPointerClickHandler
	{
		#region Fields
		/// <summary>
		/// Called with the clicked object on a click.
		/// </summary>
		public Action<GameObject> onPointerClick;

		private bool interactable = true;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets whether clicks are passed on (true by default).
		/// </summary>
		public bool Interactable
		{
			get { return this.interactable; }
			set { this.interactable = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets the listener of <paramref name="go"/>, adding one when it has none.
		/// </summary>
		public static UGUIEventListener Get(GameObject go)
		{
			UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
			if (!listener)
			{
				listener = go.AddComponent<UGUIEventListener>();
			}

			return listener;
		}

		/// <summary>
		/// Passes a click on (the event data may be null, e.g. for the back key).
		/// </summary>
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
