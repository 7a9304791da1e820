// Stand-in for the Unity engine: the loaded scene (root objects, live components and assets, deferred destruction).
namespace UnityEngine
{
	using System.Collections.Generic;

	/// <summary>
	/// Everything that lives in the one scene the stand-in keeps.
	/// </summary>
	internal static class Scene
	{
		#region Fields

		/// <summary>
		/// Root GameObjects of the scene, in sibling order.
		/// </summary>
		internal static readonly List<GameObject> Roots = new List<GameObject>();

		/// <summary>
		/// Components of scene objects, in the order they were added.
		/// </summary>
		internal static readonly List<Component> Components = new List<Component>();

		/// <summary>
		/// Live ScriptableObjects (created or loaded).
		/// </summary>
		internal static readonly List<ScriptableObject> Assets = new List<ScriptableObject>();

		/// <summary>
		/// Objects to destroy at the end of the frame.
		/// </summary>
		private static readonly List<Object> pendingDestroy = new List<Object>();

		#endregion

		#region Internal methods

		/// <summary>
		/// All objects FindObjectsOfType may return: scene GameObjects and their components (active ones
		/// unless asked), and assets.
		/// </summary>
		/// <param name="includeInactive">Whether inactive scene objects count.</param>
		/// <returns>The objects.</returns>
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

		/// <summary>
		/// Queues an object for destruction at the end of the frame.
		/// </summary>
		/// <param name="o">The object.</param>
		internal static void DestroyLater(Object o)
		{
			if (!pendingDestroy.Contains(o))
			{
				pendingDestroy.Add(o);
			}
		}

		/// <summary>
		/// Destroys the queued objects (and whatever their OnDestroy queues in turn).
		/// </summary>
		internal static void FlushDestroyed()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch)
				{
					Object.DestroyImmediate(o);
				}
			}
		}

		/// <summary>
		/// Marks every object destroyed without messages and forgets them.
		/// </summary>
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
