using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Agent;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Rat agent.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/Animals/Rat Agent")]
	public sealed class RatAgent : AbstractRodentAgent
	{}

}
