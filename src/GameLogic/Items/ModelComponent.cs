using UnityEngine;
using elbeRo;


namespace PetHotel.GameLogic.Items
{
	/// <summary>
	/// Only one model component is allowed per item.
	/// </summary>
	[DisallowMultipleComponent(typeof(ModelComponent))]
	[AddComponentMenu("Model")]
	public sealed class ModelComponent : AbstractItemComponent
	{
		#region Variables
		/// <summary>
		/// The model.
		/// </summary>
		[SerializeField]
		[VerifyNotNull]
		private GameObject model;
		#endregion


		#region Properties
		/// <summary>
		/// Gets the model.
		/// </summary>
		/// <value>The model.</value>
		public GameObject Model
		{
			get { return this.model; }
		}
		#endregion

	}

}
