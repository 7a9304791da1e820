// Stand-in for the maker's framework (elbeRo): MinMaxFloat, a serialized float range.
using System;
using UnityEngine;

namespace elbeRo
{
	/// <summary>A range of floats set in the inspector.</summary>
	[Serializable]
	public class MinMaxFloat
	{
		#region Fields
		[SerializeField]
		private float min;

		[SerializeField]
		private float max;
		#endregion

		#region Constructors
		public MinMaxFloat(float min, float max)
		{
			this.min = min;
			this.max = max;
		}
		#endregion

		#region Methods
		public float RandomRange()
		{
			return UnityEngine.Random.Range(this.min, this.max);
		}
		#endregion
	}
}
