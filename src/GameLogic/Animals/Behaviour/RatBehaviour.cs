using UnityEngine;
using elbeRo.Attributes;


namespace PetHotel.GameLogic.Animals.Behaviour
{
	/// <summary>
	/// Rat specific behaviour settings.
	/// </summary>
	[AddComponentMenu("Rat Behaviour")]
	public sealed class RatBehaviour : AbstractRodentBehaviour
	{}

}
