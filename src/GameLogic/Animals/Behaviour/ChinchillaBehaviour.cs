using UnityEngine;
using elbeRo.Attributes;


namespace PetHotel.GameLogic.Animals.Behaviour
{
	/// <summary>
	/// Chinchilla specific behaviour settings.
	/// </summary>
	[AddComponentMenu("Chinchilla Behaviour")]
	public sealed class ChinchillaBehaviour : AbstractRodentBehaviour
	{}

}
