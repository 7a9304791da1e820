using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Items;
using System;
using System.Collections.Generic;
using elbeRo.Attributes;


namespace PetHotel.GameLogic
{

	/// <summary>
	/// Settings for game behaviour.
	/// </summary>
	public class GameSettings : ScriptableObject
	{

		#region Variables
		/// <summary>
		/// Instance of <see cref="PetHotel.GameLogic.GameSettings"/>.
		/// </summary>
		private static GameSettings instance;

		/// <summary>
		/// The pet settings for the minigame.
		/// </summary>
		[SerializeField]
		private PetSettings petSettings;

		/// <summary>
		/// The shower settings for the shower minigame.
		/// </summary>
		[SerializeField]
		private ShowerSettings showerSettings;

		/// <summary>
		/// The cat care settings for the cat minigame.
		/// </summary>
		[SerializeField]
		private CatCareSettings catCareSettings;

		/// <summary>
		/// The satisfaction icons.
		/// </summary>
		[Preview(typeof(Sprite))]
		[SerializeField]
		private Sprite[] satisfactionIcons;

		/// <summary>
		/// The max collectibles on the map at once.
		/// </summary>
		[SerializeField]
		private int maxCollectiblesSpawn = 5;

		/// <summary>
		/// The daily spin interval.
		/// </summary>
		[elbeRo.Attributes.TimeSpan]
		[SerializeField]
		private float dailySpinInterval = 60 * 2;

		/// <summary>
		/// The reward per day.
		/// </summary>
		[SerializeField]
		private int rewardPerDay = 10;

		/// <summary>
		/// Default reward table.
		/// </summary>
		[SerializeField]
		private int[] defaultRewardTable = new int[] { 25, 50, 60, 75 };

		/// <summary>
		/// Default debriefing.
		/// </summary>
		[SerializeField]
		private string[] defaultDebriefing = new string[] { "Mission.Debriefing.Bad", "Mission.Debriefing.Okay", "Mission.Debriefing.Good", "Mission.Debriefing.Excellent" };





		/// <summary>
		/// The collectibles random items.
		/// </summary>
		[SerializeField]
		[VerifyContiguous]
		private List<WeightedRandomItemSettings> collectibles = new List<WeightedRandomItemSettings>();
		#endregion


		#region Properties
		/// <summary>
		/// Gets the instance, creates a default instance if there is no instance created.
		/// </summary>
		/// <value>The instance.</value>
		public static GameSettings Instance
		{
			get
			{
				if(!instance)
				{
					// Looks for an asset named "GameSettings" in a Resources folder. If that is
					// missing, an in-memory default with the field initialisers is used, and it is
					// neither saved nor shown.
					instance = Resources.Load<GameSettings>("GameSettings");

					if(!instance)
					{
						instance = CreateInstance<GameSettings>();
						instance.hideFlags = HideFlags.HideAndDontSave;
					}
				}

				return instance;
			}
		}


		/// <summary>
		/// Gets the minigame's pet settings.
		/// </summary>
		/// <value>The minigame's pet settings.</value>
		public static PetSettings MinigamePetSettings
		{
			get { return Instance.petSettings; }
		}

		/// <summary>
		/// Gets the minigame's shower settings.
		/// </summary>
		/// <value>The minigame's shower settings.</value>
		public static ShowerSettings MinigameShowerSettings
		{
			get { return Instance.showerSettings; }
		}

		/// <summary>
		/// Gets the minigame's cat care settings.
		/// </summary>
		/// <value>The minigame's cat care settings.</value>
		public static CatCareSettings MinigameCatCareSettings
		{
			get { return Instance.catCareSettings; }
		}

		/// <summary>
		/// Gets the max collectibles that can spawn.
		/// </summary>
		/// <value>The max collectibles spawn.</value>
		public static int MaxCollectiblesSpawn
		{
			get { return Instance.maxCollectiblesSpawn; }
		}

		/// <summary>
		/// Gets the spin interval.
		/// </summary>
		/// <value>The spin interval.</value>
		public static System.TimeSpan DailySpinInterval
		{
			// The value is stored in seconds; the default 60 * 2 gives a TimeSpan of two minutes.
			get { return System.TimeSpan.FromSeconds(Instance.dailySpinInterval); }
		}

		/// <summary>
		/// Gets the collectibles reward per day.
		/// </summary>
		/// <value>The reward per day.</value>
		public static int RewardPerDay
		{
			get { return Instance.rewardPerDay; }
		}
		#endregion


		#region Methods
		/// <summary>
		/// Gets the reward associated with the satisfaction index.
		/// </summary>
		/// <returns>The reward.</returns>
		/// <param name="satisfaction">Satisfaction.</param>
		public static int GetReward(int satisfaction)
		{
			// Satisfaction is 1-based: with the defaults 1 gives 25, 4 gives 75. Zero, or anything
			// above the table length, throws IndexOutOfRangeException.
			return Instance.defaultRewardTable[satisfaction - 1];
		}

		/// <summary>
		/// Gets the debriefing.
		/// </summary>
		/// <returns>The debriefing.</returns>
		/// <param name="satisfaction">Satisfaction.</param>
		public static string GetDebriefing(int satisfaction)
		{
			// Uses the same 1-based index as GetReward, so both arrays must stay the same length
			// and order.
			return Instance.defaultDebriefing[satisfaction - 1];
		}

		/// <summary>
		/// Gets the satisfaction icon.
		/// </summary>
		/// <returns>The satisfaction icon.</returns>
		/// <param name="satisfaction">Satisfaction.</param>
		public static Sprite GetSatisfactionIcon(int satisfaction)
		{
			// Also 1-based; the icon array must have one sprite per satisfaction level or this
			// throws.
			return Instance.satisfactionIcons[satisfaction - 1];
		}

		/// <summary>
		/// Gets a random collectible.
		/// </summary>
		/// <returns>The random collectible.</returns>
		public static ItemSettings GetRandomItem()
		{
			// Builds a new weighted list on every call from the current collectibles. An empty
			// list depends on WeightedRandomList's own behaviour.
			WeightedRandomList<WeightedRandomItemSettings> randomTable = new WeightedRandomList<WeightedRandomItemSettings>(Instance.collectibles);

			// Random.value lies in [0, 1] inclusive and picks an entry by weight.
			return randomTable.GetItem(UnityEngine.Random.value).ItemSettings;
		}
		#endregion


		#region Classes
		/// <summary>
		/// Pet settings.
		/// </summary>
		[Serializable]
		public class PetSettings
		{
			#region Variables
			/// <summary>
			/// The success audio.
			/// </summary>
			[Header("Audio")]
			[SerializeField]
			private AudioObject successAudio;

			/// <summary>
			/// The fail audio.
			/// </summary>
			[SerializeField]
			private AudioObject failAudio;

			/// <summary>
			/// The pet audio.
			/// </summary>
			[SerializeField]
			private AudioObject petAudio;



			/// <summary>
			/// The time to pet the dog.
			/// </summary>
			[Header("Time")]
			[SerializeField]
			private float time = 5;

			/// <summary>
			/// The start pet.
			/// </summary>
			[Header("General Settings")]
			[SerializeField]
			private float startPetTime = 1.0f;

			#endregion

			#region Properties
			/// <summary>
			/// Gets the time.
			/// </summary>
			/// <value>The time.</value>
			public float Time
			{
				get { return time; }
			}

			/// <summary>
			/// StartPet Time
			/// </summary>
			/// <value>The start pet time.</value>
			public float StartPetTime{
				get{ return startPetTime;}
			}

			/// <summary>
			/// Gets the pet audio.
			/// </summary>
			/// <value>The pet audio.</value>
			public AudioObject PetAudio
			{
				get { return petAudio; }
			}

			/// <summary>
			/// Gets the success audio.
			/// </summary>
			/// <value>The success audio.</value>
			public AudioObject SuccessAudio
			{
				get { return successAudio; }
			}
			#endregion

		}

		/// <summary>
		/// Shower settings.
		/// </summary>
		[Serializable]
		public class ShowerSettings
		{

			#region Variables
			/// <summary>
			/// The time of the shower minigame.
			/// </summary>
			[Header("Time")]
			[SerializeField]
			private float time = 5;
			#endregion

			#region Properties
			/// <summary>
			/// Gets the time.
			/// </summary>
			/// <value>The time.</value>
			public float Time
			{
				get { return time; }
			}
			#endregion

		}

		/// <summary>
		/// Cat Care settings.
		/// </summary>
		[Serializable]
		public class CatCareSettings
		{
			#region Variables
			/// <summary>
			/// The time of the cat care minigame.
			/// </summary>
			[Header("Time")]
			[SerializeField]
			private float time = 5;
			#endregion

			#region Properties
			/// <summary>
			/// Gets the time.
			/// </summary>
			/// <value>The time.</value>
			public float Time
			{
				get { return time; }
			}
			#endregion

		}

		#endregion

	}

}
