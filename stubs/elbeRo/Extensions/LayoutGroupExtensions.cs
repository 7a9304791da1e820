// Stand-in for the maker's framework (elbeRo): extensions of LayoutGroup (clearing pooled rows).
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.Extensions
{
	/// <summary>
	/// LayoutGroup helpers.
	/// </summary>
	public static class LayoutGroupExtensions
	{
		#region Methods
		/// <summary>
		/// Returns every child of the layout that carries a T to the GameObjectPool (the rows came
		/// from GameObjectPool.Instantiate), so the list can be built again. Inactive children are
		/// included unless <paramref name="includeInactive"/> is false.
		/// </summary>
		public static void ClearItems<T>(this LayoutGroup layoutGroup, bool includeInactive = true) where T : Component
		{
			Transform parent = layoutGroup.transform;
			for (int i = parent.childCount - 1; i >= 0; i--)
			{
				Transform child = parent.GetChild(i);
				if ((includeInactive || child.gameObject.activeSelf) && child.GetComponent<T>())
				{
					GameObjectPool.ReturnToPool(child.gameObject);
				}
			}
		}
		#endregion
	}
}
