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
			if (this.items.Count == 0)
			{
				return -1;
			}

			if (random01 < 0f)
			{
				random01 = 0f;
			}
			else if (random01 > 1f)
			{
				random01 = 1f;
			}

			float total = 0f;
			for (int i = 0; i < this.items.Count; i++)
			{
				total += Weight(this.items[i]);
			}

			if (total <= 0f)
			{
				// No entry has weight: every entry is equally likely.
				int uniform = (int)(random01 * this.items.Count);
				return uniform >= this.items.Count ? this.items.Count - 1 : uniform;
			}

			float target = random01 * total;
			int last = -1;
			float sum = 0f;
			for (int i = 0; i < this.items.Count; i++)
			{
				float weight = Weight(this.items[i]);
				if (weight <= 0f)
				{
					continue;
				}

				last = i;
				sum += weight;
				if (target < sum)
				{
					return i;
				}
			}

			// random01 == 1 (or rounding) lands past the end: the last entry with weight.
			return last;
		}

		private static float Weight(T item)
		{
			return item == null ? 0f : item.Weight;
		}
		#endregion
	}
}
