using UnityEngine;
using elbeRo.Attributes;


namespace PetHotel.GameLogic.Animals.Behaviour
{
	/// <summary>
	/// Hamster specific behaviour settings.
	/// </summary>
	[AddComponentMenu("Hamster Behaviour")]
	public sealed class HamsterBehaviour : AbstractRodentBehaviour
	{}

}
