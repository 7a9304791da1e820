// Stand-in for the Unity engine: the loaded scene (root objects, live components and assets, deferred destruction).
namespace UnityEngine
{
	using System.Collections.Generic;

	/// <summary>Everything that lives in the one scene the stand-in keeps.</summary>
	internal static class Scene
	{
		#region Fields

		internal static readonly List<GameObject> Roots = new List<GameObject>();

		internal static readonly List<Component> Components = new List<Component>();

		internal static readonly List<ScriptableObject> Assets = new List<ScriptableObject>();

		private static readonly List<Object> pendingDestroy = new List<Object>();

		#endregion

		#region Internal methods

		internal static IEnumerable<Object> AllObjects(bool includeInactive)
		{
			foreach (GameObject root in Roots.ToArray())
			{
				foreach (GameObject go in root.Tree(includeInactive))
				{
					yield return go;
				}
			}

			foreach (Component c in Components.ToArray())
			{
				if (c && (includeInactive || c.gameObject.activeInHierarchy))
				{
					yield return c;
				}
			}

			foreach (ScriptableObject so in Assets.ToArray())
			{
				yield return so;
			}
		}

		internal static void DestroyLater(Object o)
		{
			if (!pendingDestroy.Contains(o))
			{
				pendingDestroy.Add(o);
			}
		}

		internal static void FlushDestroyed()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch)
				{
					if (o)
					{
						o.DestroyNow();
					}
				}
			}
		}

		internal static void Clear()
		{
			foreach (GameObject root in Roots.ToArray())
			{
				foreach (GameObject go in root.Tree(true))
				{
					go.MarkDestroyed();
				}
			}

			foreach (ScriptableObject so in Assets)
			{
				so.destroyed = true;
			}

			Roots.Clear();
			Components.Clear();
			Assets.Clear();
			pendingDestroy.Clear();
		}

		#endregion
	}
}
