using UnityEngine;


namespace PetHotel.GameLogic.Animals.Behaviour
{
	/// <summary>
	/// Dog specific behaviour settings.
	/// </summary>
	[AddComponentMenu("Dog Behaviour")]
	public sealed class DogBehaviour : AbstractAnimalBehaviour
	{}

}
