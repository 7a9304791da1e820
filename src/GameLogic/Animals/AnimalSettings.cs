using System;
using System.Collections.Generic;
using elbeRo.Database;
using UnityEngine;
using Random = UnityEngine.Random;
using PetHotel.GameLogic.Animals.Behaviour;
using elbeRo.Attributes;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Minigames;


namespace PetHotel.GameLogic.Animals
{

	/// <summary>
	/// Animal settings.
	/// </summary>
	public sealed class AnimalSettings : IdAsset
	{

		#region Variables
		/// <summary>
		/// If <c>true</c> this animal is unique; there can be only one of this animals!
		/// </summary>
		[SerializeField]
		private bool unique;

		/// <summary>
		/// This animal can be readily spawned at the start of the game.
		/// </summary>
		[SerializeField]
		private bool unlocked = true;

		/// <summary>
		/// The animal's type
		/// </summary>
		[SerializeField]
		private AnimalType type = AnimalType.Hamster;

		/// <summary>
		/// The animal's 2d image; used in the ui.
		/// </summary>
		[Preview(typeof(Sprite))]
		[SerializeField]
		private Sprite portraitImage;

		/// <summary>
		/// The model.
		/// </summary>
		[Header("Model")]
		[SerializeField]
		private GameObject model;

		/// <summary>
		/// Behaviour Settings for this animal;
		/// </summary>
		[SerializeField]
		[HideInInspector]
		private List<AbstractAnimalBehaviour> behaviours;

		/// <summary>
		/// Custom Minigame
		/// </summary>
		[SerializeField]
		private MinigameSettings customMinigame;
		#endregion


		#region Properties
		/// <summary>
		/// Gets a value indicating whether this <see cref="AnimalSettings"/> is unique.
		/// </summary>
		/// <value><c>true</c> if unique; otherwise, <c>false</c>.</value>
		public bool Unique
		{
			// Only reports the flag stored on this asset; nothing in this class stops a second
			// instance of the animal from being spawned.
			get { return unique; }
		}

		/// <summary>
		/// Gets the portrait image.
		/// </summary>
		/// <value>The portrait image.</value>
		public Sprite PortraitImage
		{
			get { return portraitImage; }
		}

		/// <summary>
		/// Gets the model.
		/// </summary>
		/// <value>The model.</value>
		public GameObject Model
		{
			get { return model; }
		}
		
		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type.</value>
		public AnimalType Type
		{
			get { return type; }
		}

		/// <summary>
		/// Gets the custom minigame.
		/// </summary>
		/// <value>The custom minigame.</value>
		public MinigameSettings CustomMinigame
		{
			get { return customMinigame; }
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="AnimalSettings"/> is unlocked.
		/// </summary>
		/// <value><c>true</c> if unlocked; otherwise, <c>false</c>.</value>
		public bool Unlocked
		{
			get { return unlocked; }
		}
		#endregion


		#region Methods
		private void OnEnable()
		{
			// Assets saved before the list existed deserialize it as null. Creating it here keeps
			// the lookup loops below from throwing.
			if (behaviours == null) {
				behaviours = new List<AbstractAnimalBehaviour>();
			}
		}

		/// <summary>
		/// Gets a random animal name.
		/// </summary>
		/// <returns>The random animal name.</returns>
		/// <param name="animalType">Animal type.</param>
		/// <param name="gender">Gender.</param>
		public static string GetRandomAnimalName(AnimalType animalType, Gender gender)
		{
			// Builds a key like "Animal.Name.Cat.Female" and asks the localizer for a random entry
			// under it. Adding an enum value needs matching loca keys for every gender.
			return Localizer.GetRandomLocaID("Animal.Name." + animalType.ToString() + "." + gender.ToString());
		}
		
		/// <inheritdoc/>
		public T GetBehaviour<T>() where T : AbstractAnimalBehaviour
		{
			// Returns the first match in list order, so a subclass match earlier in the list wins
			// over a later exact match. Destroyed or missing entries fail the Unity bool check and
			// are skipped.
			for (int i = 0, imax = behaviours.Count; i < imax; i++) {
				AbstractAnimalBehaviour behaviour = behaviours[i];
				if (behaviour && typeof(T).IsAssignableFrom(behaviour.GetType())) {
					return behaviour as T;
				}
			}
			
			// Null means no behaviour of that kind is attached; callers must check for it.
			return null;
		}

		/// <inheritdoc/>
		public AbstractAnimalBehaviour GetBehaviour(Type type)
		{
			for (int i = 0, imax = behaviours.Count; i < imax; i++) {
				AbstractAnimalBehaviour behaviour = behaviours[i];
				if (behaviour && type.IsAssignableFrom(behaviour.GetType())) {
					return behaviour;
				}
			}

			return null;
		}

		/// <inheritdoc/>
		public void GetBehaviours<T>(IList<T> results) where T : AbstractAnimalBehaviour
		{
			// Appends to the caller's list without clearing it, so results build up across calls.
			for (int i = 0, imax = behaviours.Count; i < imax; i++) {
				AbstractAnimalBehaviour behaviour = behaviours[i];
				if (behaviour && (behaviour is T)) {
					results.Add(behaviour as T);
				}
			}
		}

		/// <inheritdoc/>
		public void GetBehaviours(IList<AbstractAnimalBehaviour> results, Type type)
		{
			for(int i = 0, imax = behaviours.Count; i < imax; i++) {
				AbstractAnimalBehaviour behaviour = behaviours[i];
				if(behaviour && type.IsAssignableFrom(behaviour.GetType())) {
					results.Add(behaviour);
				}
			}
		}

		/// <inheritdoc/>
		public AbstractAnimalBehaviour[] GetBehaviours()
		{
			// Returns a copy, so changing the array leaves the stored list unchanged. Unlike the
			// typed lookups, null entries are kept.
			return behaviours.ToArray();
		}

		/// <inheritdoc/>
		public int GetBehaviourCount()
		{
			return behaviours.Count;
		}

		/// <summary>
		/// Gets the animal type loca identifier.
		/// </summary>
		/// <returns>The animal type loca identifier.</returns>
		/// <param name="animalType">Animal type.</param>
		public static string GetAnimalTypeLocaId(AnimalType animalType)
		{
			// Only these five types have a key; any other value, including a combined flag value,
			// falls through and returns null.
			switch(animalType)
			{
				case AnimalType.Cat: return "PetType.Name.Cat";
				case AnimalType.Dog: return "PetType.Name.Dog";
				case AnimalType.Hamster: return "PetType.Name.Hamster";
				case AnimalType.Rat: return "PetType.Name.Rat";
				case AnimalType.Chinchilla: return "PetType.Name.Chinchilla";
			}

			return null;
		}
		#endregion

	}

}
