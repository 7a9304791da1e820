// Stand-in for the maker's framework (elbeRo): MinMaxInt, a serialized integer range.
using System;
using UnityEngine;

namespace elbeRo
{
	/// <summary>
	/// A range of integers set in the inspector.
	/// </summary>
	[Serializable]
	public class MinMaxInt
	{
		#region Fields
		[SerializeField]
		private int min;

		[SerializeField]
		private int max;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates the range [min, max].
		/// </summary>
		public MinMaxInt(int min, int max)
		{
			this.min = min;
			this.max = max;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the lower bound.
		/// </summary>
		public int Min
		{
			get { return this.min; }
		}

		/// <summary>
		/// Gets the upper bound (included).
		/// </summary>
		public int Max
		{
			get { return this.max; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets a random value in [min, max], both included.
		/// </summary>
		public int RandomRange()
		{
			return UnityEngine.Random.Range(this.min, this.max + 1);
		}
		#endregion
	}
}
