using elbeRo.Serialization;


namespace PetHotel.GameLogic.Agent
{
	/// <summary>
	/// The logic side of an agent in the world: what a model (agent component) is driven by. An
	/// animal agent's controller is an AnimalController.
	/// </summary>
	public interface IAgentController
	{
		#region Properties
		/// <summary>Gets the record the agent shows, for example an AnimalRecord.</summary>
		/// <value>The record.</value>
		SerializedUnique Record { get; }
		#endregion
	}
}
