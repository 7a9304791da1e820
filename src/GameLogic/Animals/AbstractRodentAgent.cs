using UnityEngine;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Animals.Behaviour;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// The agent of the rodents (hamster, rat, chinchilla). Like the cat, its eyes take the texture
	/// of the animal's rodent behaviour.
	/// </summary>
	public abstract class AbstractRodentAgent : AbstractAnimalAgent
	{

		#region Variables
		/// <summary>The eyes object, whose renderer's first materials show the eyes texture.</summary>
		[SerializeField]
		private GameObject rodentEyes;
		#endregion


		#region Properties
		/// <inheritdoc/>
		public override IAgentController Controller
		{
			set {
				base.Controller = value;

				if(base.Controller != null && this.rodentEyes) {
					AnimalRecord record = base.Controller.Record as AnimalRecord;
					AbstractRodentBehaviour behaviour = record != null && record.Settings ? record.Settings.GetBehaviour<AbstractRodentBehaviour>() : null;

					// Keeps the model's own eye texture when the behaviour has none.
					if(behaviour && behaviour.EyesTexture) {
						Renderer renderer = this.rodentEyes.GetComponent<Renderer>();

						if(renderer) {
							renderer.materials[0].mainTexture = behaviour.EyesTexture;

							// A second material slot gets the same texture, if present.
							if(renderer.materials.Length > 1 && renderer.materials[1]) {
								renderer.materials[1].mainTexture = behaviour.EyesTexture;
							}
						}
					}
				}
			}

			get { return base.Controller; }
		}
		#endregion

	}

}
