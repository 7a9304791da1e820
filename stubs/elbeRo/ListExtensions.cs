// Stand-in for the maker's framework (elbeRo): RandomElement and Shuffle on lists.
using System.Collections.Generic;

namespace elbeRo
{
	/// <summary>Random helpers for lists, using UnityEngine.Random.</summary>
	public static class ListExtensions
	{
		#region Methods
		public static T RandomElement<T>(this IList<T> list)
		{
			return list[UnityEngine.Random.Range(0, list.Count)];
		}

		public static void Shuffle<T>(this IList<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				T swap = list[i];
				list[i] = list[j];
				list[j] = swap;
			}
		}
		#endregion
	}
}
