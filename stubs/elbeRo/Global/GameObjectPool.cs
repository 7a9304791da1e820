// Stand-in for the maker's framework (elbeRo): GameObjectPool, reuse of instantiated prefabs.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of prefab instances: <see cref="Instantiate"/> reuses an instance returned with
/// <see cref="ReturnToPool"/> before it makes a new one.
/// </summary>
public static class GameObjectPool
{
	#region Fields
	/// <summary>The prefab each instance was made from (null when the pool did not make it).</summary>
	private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);

	/// <summary>Returned instances waiting for reuse, per prefab.</summary>
	private static readonly Dictionary<GameObject, List<GameObject>> free = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);

	/// <summary>Every instance that sits in the pool.</summary>
	private static readonly HashSet<GameObject> pooled = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);

	/// <summary>Inactive parent of the pooled instances.</summary>
	private static Transform root;
	#endregion

	#region Constructors
	static GameObjectPool()
	{
		EngineHost.Resetting += () =>
		{
			prefabOf.Clear();
			free.Clear();
			pooled.Clear();
			root = null;
		};
	}
	#endregion

	#region Methods
	/// <summary>
	/// Takes a pooled instance of <paramref name="prefab"/> or makes a new one, puts it under
	/// <paramref name="parent"/>, places it and activates it. Position and rotation are world
	/// values; what is not given comes from the prefab's local transform.
	/// </summary>
	public static GameObject Instantiate(GameObject prefab, Transform parent = null, Vector3? position = null, Quaternion? rotation = null, Vector3? scale = null)
	{
		GameObject instance = TakeFree(prefab);
		if (instance)
		{
			instance.transform.SetParent(parent, false);
		}
		else
		{
			instance = parent ? Object.Instantiate(prefab, parent) : Object.Instantiate(prefab);
			prefabOf[instance] = prefab;
		}

		Transform t = instance.transform;
		Transform source = prefab.transform;
		t.localPosition = source.localPosition;
		t.localRotation = source.localRotation;
		t.localScale = scale ?? source.localScale;
		if (position.HasValue)
		{
			t.position = position.Value;
		}

		if (rotation.HasValue)
		{
			t.rotation = rotation.Value;
		}

		instance.SetActive(true);
		return instance;
	}

	/// <summary>
	/// Sends OnReturnedToPool to the instance's behaviours (children and inactive ones included),
	/// deactivates it, moves it under the pool's hidden root and keeps it for reuse.
	/// An instance already in the pool is left alone.
	/// </summary>
	public static void ReturnToPool(GameObject instance)
	{
		if (!instance || pooled.Contains(instance))
		{
			return;
		}

		SendReturned(instance.transform);
		instance.SetActive(false);
		instance.transform.SetParent(Root, false);
		pooled.Add(instance);

		GameObject prefab;
		if (prefabOf.TryGetValue(instance, out prefab) && prefab)
		{
			List<GameObject> list;
			if (!free.TryGetValue(prefab, out list))
			{
				list = new List<GameObject>();
				free[prefab] = list;
			}

			list.Add(instance);
		}
	}

	/// <summary>
	/// Gets whether the instance sits in the pool, i.e. was returned and not taken again.
	/// </summary>
	public static bool Contains(GameObject instance)
	{
		return !ReferenceEquals(instance, null) && pooled.Contains(instance);
	}

	/// <summary>
	/// Sends OnReturnedToPool to the behaviours of the object and of all its children, inactive
	/// ones included (they clean up even when returned from a hidden parent).
	/// </summary>
	private static void SendReturned(Transform t)
	{
		t.gameObject.SendMessage("OnReturnedToPool");
		for (int i = 0; i < t.childCount; i++)
		{
			SendReturned(t.GetChild(i));
		}
	}

	private static GameObject TakeFree(GameObject prefab)
	{
		List<GameObject> list;
		if (free.TryGetValue(prefab, out list))
		{
			while (list.Count > 0)
			{
				GameObject instance = list[list.Count - 1];
				list.RemoveAt(list.Count - 1);
				pooled.Remove(instance);
				if (instance)
				{
					return instance;
				}
			}
		}

		return null;
	}

	private static Transform Root
	{
		get
		{
			if (!root)
			{
				GameObject go = new GameObject("GameObjectPool");
				go.SetActive(false);
				root = go.transform;
			}

			return root;
		}
	}
	#endregion
}
