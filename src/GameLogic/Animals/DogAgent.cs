using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Agent;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Dog agent.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/Animals/Dog Agent")]
	public sealed class DogAgent : AbstractAnimalAgent
	{

		#region Variables
		/// <summary>
		/// Toy Ball Audio.
		/// </summary>
		[Header("Toys")]
		[SerializeField]
		private AudioObject toyBallAudio;

		/// <summary>
		/// Toy Rope Audio.
		/// </summary>
		[SerializeField]
		private AudioObject toyRopeAudio;

		/// <summary>
		/// Toy Bone Audio.
		/// </summary>
		[SerializeField]
		private AudioObject toyBoneAudio;



		/// <summary>
		/// The hackle audio instance.
		/// </summary>
		private AudioObjectComponent hackleInstance;

		/// <summary>
		/// The sleeping audio instance.
		/// </summary>
		private AudioObjectComponent sleepingInstance;

		/// <summary>
		/// The drinking audio instance.
		/// </summary>
		private AudioObjectComponent drinkingInstance;

		/// <summary>
		/// The eating audio instance.
		/// </summary>
		private AudioObjectComponent eatingInstance;

		/// <summary>
		/// The walking audio instance.
		/// </summary>
		private AudioObjectComponent walkingInstance;

		/// <summary>
		/// The running audio instance.
		/// </summary>
		private AudioObjectComponent runningInstance;

		/// <summary>
		/// The barking audio instance.
		/// </summary>
		private AudioObjectComponent barkingInstance;
		#endregion

	}

}
