using elbeRo.Serialization;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.World.Buildings;


namespace PetHotel.GameLogic.Animals
{
	/// <summary>
	/// Links a spawned animal model (its agent) with the animal's record and the enclosure it was
	/// spawned into. Made and dropped by AnimalManager.
	/// </summary>
	public class AnimalController : IAgentController
	{

		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="AnimalController"/> class.</summary>
		/// <param name="animalRecord">The animal record.</param>
		/// <param name="agent">The agent on the spawned model.</param>
		/// <param name="enclosure">The enclosure.</param>
		public AnimalController(AnimalRecord animalRecord, AbstractAnimalAgent agent, EnclosureController enclosure)
		{
			this.AnimalRecord = animalRecord;
			this.Agent = agent;
			this.Enclosure = enclosure;
		}
		#endregion


		#region Properties
		/// <summary>Gets the animal record.</summary>
		/// <value>The animal record.</value>
		public AnimalRecord AnimalRecord { get; private set; }

		/// <summary>Gets the agent on the spawned model.</summary>
		/// <value>The agent.</value>
		public AbstractAnimalAgent Agent { get; private set; }

		/// <summary>Gets the enclosure the animal was spawned into.</summary>
		/// <value>The enclosure.</value>
		public EnclosureController Enclosure { get; private set; }

		/// <inheritdoc/>
		SerializedUnique IAgentController.Record
		{
			get { return this.AnimalRecord; }
		}
		#endregion


		#region Operators
		/// <summary>Null check by reference only, with no Unity object semantics.</summary>
		public static implicit operator bool(AnimalController obj)
		{
			return !ReferenceEquals(obj, null);
		}

		/// <summary>True when not null.</summary>
		public static bool operator true(AnimalController obj)
		{
			return !ReferenceEquals(obj, null);
		}

		/// <summary>True when null.</summary>
		public static bool operator false(AnimalController obj)
		{
			return ReferenceEquals(obj, null);
		}
		#endregion

	}

}
