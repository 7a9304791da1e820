/*
 * Keeps a cat agent's eye texture in step with the materials of its eye object. Assigning a
 * controller fetches the cat behaviour from the record's animal settings and, if it has an eyes
 * texture, passes it to EyesTexture, whose setter writes it to the first material and any second
 * one. When nothing is cached, the getter reads the texture back from the first material.
 */
using UnityEngine;
using elbeRo;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Animals.Behaviour;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Cat agent.
	/// </summary>
	[AddComponentMenu("PetHotel/GameLogic/Animals/Cat Agent")]
	public sealed class CatAgent : AbstractAnimalAgent
	{

		#region Variables
		[SerializeField]
		private GameObject catEyes;

		/// <summary>
		/// The eyes texture.
		/// </summary>
		private Texture2D eyesTexture;
		#endregion


		#region Properties
		/// <inheritdoc/>
		public override IAgentController Controller
		{
			set {
				base.Controller = value;

				if(base.Controller != null) {
					// The record must be an AnimalRecord; otherwise the cast yields null and this
					// line throws.
					CatBehaviour behaviour = ((base.Controller.Record as AnimalRecord).Settings).GetBehaviour<CatBehaviour>();

					if(behaviour && behaviour.EyesTexture) {
						this.EyesTexture = behaviour.EyesTexture;
					}
				}
			}

			get { return base.Controller; }
		}

		/// <summary>
		/// Gets or sets the eyes texture.
		/// </summary>
		/// <value>The eyes texture.</value>
		public Texture2D EyesTexture
		{
			get {
				if(!eyesTexture && catEyes) {
					Renderer renderer = catEyes.GetComponent<Renderer>();

					if(renderer) {
						this.eyesTexture = (Texture2D)renderer.materials[0].mainTexture;
					}
				}
				return eyesTexture;
			}
			set {
				this.eyesTexture = value;

				if(catEyes) {
					Renderer renderer = catEyes.GetComponent<Renderer>();

					if(renderer) {
						renderer.materials[0].mainTexture = eyesTexture;

						if(renderer.materials.Length > 1 && renderer.materials[1]) {
							renderer.materials[1].mainTexture = eyesTexture;
						}
					}
				}
			}
		}

		#endregion

	}

}
