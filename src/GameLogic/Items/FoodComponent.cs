using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Animals;


namespace PetHotel.GameLogic.Items
{
	/// <summary>
	/// Several food components may sit on one item, and GetComponent returns the first.
	/// </summary>
	[AddComponentMenu("Food")]
	public sealed class FoodComponent : AbstractItemComponent
	{
		#region Variables
		/// <summary>
		/// The type of animal that can eat this food.
		/// </summary>
		[EnumFlagMask]
		[VerifyNotNull]
		[SerializeField]
		private AnimalType animalType;
		#endregion


		#region Properties
		/// <summary>
		/// Gets the type of the animal.
		/// </summary>
		/// <value>The type of the animal.</value>
		public AnimalType AnimalType
		{
			// A flag mask, so one food can list several animal types; test bits rather than
			// compare for equality.
			get { return this.animalType; }
		}
		#endregion
		
	}

}
