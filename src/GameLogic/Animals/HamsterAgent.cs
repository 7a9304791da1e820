using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Agent;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Hamster agent.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/Animals/HamsterAgent")]
	public sealed class HamsterAgent : AbstractRodentAgent
	{}

}
