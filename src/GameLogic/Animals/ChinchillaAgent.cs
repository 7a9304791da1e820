using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Agent;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Chinchilla agent.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/Animals/Chinchilla Agent")]
	public sealed class ChinchillaAgent : AbstractRodentAgent
	{}

}
