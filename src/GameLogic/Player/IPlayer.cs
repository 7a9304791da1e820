using System;
using PetHotel.GameLogic.Missions;
using PetHotel.GameLogic.Quests.Records;
using PetHotel.GameLogic.World;

namespace PetHotel.GameLogic.Player
{
	/// <summary>A player as the managers see it: its record and the changes they ask of it.</summary>
	public interface IPlayer
	{
		/// <summary>Gets the player's record.</summary>
		PlayerRecord Record { get; }

		/// <summary>Adds a collectible to the player's world.</summary>
		/// <returns><c>true</c> if it was added.</returns>
		/// <param name="collectibleRecord">The collectible.</param>
		bool AddCollectible(CollectibleRecord collectibleRecord);

		/// <summary>Offers a mission; the callback receives the outcome.</summary>
		/// <returns><c>true</c> if the offer was made.</returns>
		/// <param name="missionRecord">The mission.</param>
		/// <param name="callback">Receives the outcome.</param>
		bool TryAcceptMission(MissionRecord missionRecord, Action<MissionAcceptResult> callback);

		/// <summary>Finishes a due mission; the callback receives the outcome.</summary>
		/// <param name="missionRecord">The mission.</param>
		/// <param name="callback">Receives the outcome.</param>
		void TryFinishMission(MissionRecord missionRecord, Action<MissionFinishError> callback);

		/// <summary>Accepts a quest into a free quest slot.</summary>
		/// <returns><c>true</c> if it was accepted.</returns>
		/// <param name="questRecord">The quest.</param>
		bool AcceptQuest(QuestRecord questRecord);

		/// <summary>Marks a quest whose goals are all reached as succeeded.</summary>
		/// <param name="questRecord">The quest.</param>
		void OnQuestSucceeded(QuestRecord questRecord);
	}
}
