using PetHotel.GameLogic.Agent;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// The component on an animal's model. AnimalManager spawns the model into an enclosure and
	/// gives the agent its controller; the controller's record is the animal shown.
	/// </summary>
	public abstract class AbstractAnimalAgent : CachedMonoBehaviour
	{

		#region Variables
		/// <summary>The controller.</summary>
		private IAgentController controller;
		#endregion


		#region Properties
		/// <summary>
		/// Gets or sets the controller; null while the model is pooled. Subclasses apply the look of
		/// the animal when it is set.
		/// </summary>
		/// <value>The controller.</value>
		public virtual IAgentController Controller
		{
			get { return this.controller; }
			set { this.controller = value; }
		}

		/// <summary>Gets the animal record of the controller, or null.</summary>
		/// <value>The record.</value>
		public AnimalRecord Record
		{
			get { return this.controller != null ? this.controller.Record as AnimalRecord : null; }
		}
		#endregion

	}

}
