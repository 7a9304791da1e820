using UnityEngine;
using elbeRo.Attributes;


namespace PetHotel.GameLogic.Animals.Behaviour
{
	/// <summary>
	/// Cat specific behaviour settings.
	/// </summary>
	[AddComponentMenu("Cat Behaviour")]
	public sealed class CatBehaviour : AbstractAnimalBehaviour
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
		/// The texture of the cat's eyes.
		/// </summary>
		/// <value>The eyes texture.</value>
		public Texture2D EyesTexture
		{
			// This field is separate from the rodent one, so a lookup for AbstractRodentBehaviour
			// never finds a cat.
			get { return this.eyesTexture; }
		}
		#endregion
	}

}
