using PetHotel.GameLogic.Animals;
using UnityEngine;
using elbeRo.Attributes;


namespace PetHotel.GameLogic.Animals.Behaviour
{
	/// <summary>
	/// Abstract rodent behaviour.
	/// </summary>
	public abstract class AbstractRodentBehaviour : AbstractAnimalBehaviour
	{
		#region Variables
		/// <summary>
		/// The eyes texture.
		/// </summary>
		[SerializeField]
		[Preview(typeof(Texture))]
		private Texture2D eyesTexture;
		#endregion


		#region Properties
		/// <summary>
		/// Gets the eyes texture.
		/// </summary>
		/// <value>The eyes texture.</value>
		public Texture2D EyesTexture
		{
			// Rodent subtypes share this field, so GetBehaviour<AbstractRodentBehaviour> finds any
			// of them.
			get { return this.eyesTexture; }
		}
		#endregion
	}

}
