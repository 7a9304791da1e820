using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.NavMesh;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Chinchilla agent.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/Animals/Chinchilla Agent")]
	public sealed class ChinchillaAgent : AbstractRodentAgent
	{}

}
