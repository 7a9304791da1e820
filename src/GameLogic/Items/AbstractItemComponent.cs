using UnityEngine;
using elbeRo;


namespace PetHotel.GameLogic.Items
{
	/// <summary>
	/// Abstract item component.
	/// </summary>
	public abstract class AbstractItemComponent : ScriptableObject
	{
		#region Variables
		/// <summary>
		/// The item.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		private ItemSettings item;
		#endregion


		#region Properties
		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <value>The item.</value>
		public ItemSettings Item
		{
			// The back-reference to the owning item is hidden and serialized, so it has to be
			// assigned wherever components are added.
			get { return this.item; }
		}
		#endregion


		#region Methods
		/// <inheritdoc/>
		protected virtual void OnEnable()
		{
			// Hides the sub-asset stored inside its ItemSettings asset.
			base.hideFlags = HideFlags.HideInHierarchy;
		}
		#endregion
	}

}
