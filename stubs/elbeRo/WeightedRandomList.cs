// Stand-in for the maker's framework (elbeRo): WeightedRandomList<T>, drawing entries by weight.
using System.Collections.Generic;

namespace elbeRo
{
	/// <summary>Draws entries by weight from a copy of the given entries.</summary>
	public class WeightedRandomList<T> where T : IWeightedRandomItem
	{
		#region Fields
		private readonly List<T> items;
		#endregion

		#region Constructors
		public WeightedRandomList(IEnumerable<T> items)
		{
			this.items = new List<T>(items);
		}
		#endregion

		#region Methods
		public T GetItem(float random01)
		{
			int index = this.IndexOf(random01);
			return index < 0 ? default(T) : this.items[index];
		}

		public T GetAndRemoveItem(float random01)
		{
			int index = this.IndexOf(random01);
			if (index < 0)
			{
				return default(T);
			}

			T item = this.items[index];
			this.items.RemoveAt(index);
			return item;
		}

		private int IndexOf(float random01)
		{
			float total = 0f;
			for (int i = 0; i < this.items.Count; i++)
			{
				total += this.items[i].Weight;
			}

			// random01 == 1 (or rounding) lands past the end: the last entry.
			float target = random01 * total;
			for (int i = 0; i < this.items.Count; i++)
			{
				target -= this.items[i].Weight;
				if (target < 0f)
				{
					return i;
				}
			}

			return this.items.Count - 1;
		}
		#endregion
	}
}
