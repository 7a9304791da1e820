using System;
using System.Collections.Generic;
using PetHotel.GameLogic.Quests.Goals;

namespace PetHotel.GameLogic.Quests
{
	/// <summary>
	/// Something the player did that may count toward quest goals of one kind, with an amount and
	/// named parameters the goals check (e.g. "player", "trigger", "record").
	/// </summary>
	public sealed class QuestProgress
	{
		#region Variables
		/// <summary>The parameters by name.</summary>
		private Dictionary<string, object> parameters = new Dictionary<string, object>();
		#endregion


		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="PetHotel.GameLogic.Quests.QuestProgress"/> class.</summary>
		/// <param name="goalType">The kind of goal the progress is for.</param>
		/// <param name="amount">The amount.</param>
		private QuestProgress(Type goalType, int amount)
		{
			this.GoalType = goalType;
			this.Amount = amount;
		}
		#endregion


		#region Properties
		/// <summary>Gets the kind of goal the progress is for.</summary>
		public Type GoalType { get; private set; }

		/// <summary>Gets the amount the progress adds to a goal that accepts it.</summary>
		public int Amount { get; private set; }
		#endregion


		#region Methods
		/// <summary>Creates progress for goals of type <typeparamref name="TGoal"/>.</summary>
		/// <returns>The progress.</returns>
		/// <param name="amount">The amount.</param>
		/// <typeparam name="TGoal">The kind of goal.</typeparam>
		public static QuestProgress Create<TGoal>(int amount) where TGoal : AbstractGoal
		{
			return new QuestProgress(typeof(TGoal), amount);
		}

		/// <summary>Sets a parameter.</summary>
		/// <returns>This progress, for chaining.</returns>
		/// <param name="key">The name.</param>
		/// <param name="value">The value.</param>
		public QuestProgress AddParameter(string key, object value)
		{
			this.parameters[key] = value;

			return this;
		}

		/// <summary>Gets a parameter of the given type.</summary>
		/// <returns><c>true</c> if it is set and of that type.</returns>
		/// <param name="key">The name.</param>
		/// <param name="value">The value.</param>
		/// <typeparam name="T">The type.</typeparam>
		public bool TryGetParameter<T>(string key, out T value)
		{
			object result;

			if(this.parameters.TryGetValue(key, out result) && result is T)
			{
				value = (T)result;
				return true;
			}

			value = default(T);
			return false;
		}
		#endregion
	}
}
