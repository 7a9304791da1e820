using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Animals;


namespace PetHotel.GameLogic.Items
{
	[AddComponentMenu("Treat")]
	public sealed class TreatComponent : AbstractItemComponent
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
			// Flag mask of the animal types that accept this treat; test bits, not equality.
			get { return this.animalType; }
		}
		#endregion
		
	}

}
