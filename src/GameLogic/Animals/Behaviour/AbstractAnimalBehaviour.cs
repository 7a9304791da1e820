using PetHotel.GameLogic.Animals;
using UnityEngine;
using elbeRo.Attributes;


namespace PetHotel.GameLogic.Animals.Behaviour
{
	/// <summary>
	/// Abstract animal behaviour.
	/// </summary>
	[DisallowMultipleComponent(typeof(AbstractAnimalBehaviour))]
	public abstract class AbstractAnimalBehaviour : ScriptableObject
	{
		#region Variables
		/// <summary>
		/// The animal settings.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		private AnimalSettings animalSettings;

		/// <summary>
		/// The main texture.
		/// </summary>
		[SerializeField]
		[Preview(typeof(Texture))]
		private Texture2D mainTexture;
		#endregion


		#region Properties
		/// <summary>
		/// Gets the settings.
		/// </summary>
		/// <value>The settings.</value>
		public AnimalSettings AgentSettings
		{
			get { return this.animalSettings; }
		}

		/// <summary>
		/// Gets the main texture.
		/// </summary>
		/// <value>The main texture.</value>
		public Texture2D MainTexture
		{
			get { return this.mainTexture; }
		}
		#endregion


		#region Methods
		/// <inheritdoc/>
		protected virtual void OnEnable()
		{
			// Hides the behaviour asset in the hierarchy, since it is stored inside the
			// AnimalSettings asset rather than as a standalone asset.
			base.hideFlags = HideFlags.HideInHierarchy;
		}
		#endregion
	}

}
