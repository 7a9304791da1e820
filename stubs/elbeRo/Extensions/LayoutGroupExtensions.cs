// Stand-in for the maker's framework (elbeRo): extensions of LayoutGroup (clearing pooled rows).
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.Extensions
{
	/// <summary>LayoutGroup helpers.</summary>
	public static class LayoutGroupExtensions
	{
		#region Methods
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
