// Stand-in for the maker's framework (elbeRo): MinMaxInt, a serialized integer range.
using System;
using UnityEngine;

namespace elbeRo
{
	/// <summary>A range of integers set in the inspector.</summary>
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
		public MinMaxInt(int min, int max)
		{
			this.min = min;
			this.max = max;
		}
		#endregion

		#region Methods
		public int RandomRange()
		{
			return UnityEngine.Random.Range(this.min, this.max + 1);
		}
		#endregion
	}
}
