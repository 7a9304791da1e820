// Stand-in for the maker's framework (elbeRo): GameObjectPool, reuse of instantiated prefabs.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Pool of prefab instances: <see cref="Instantiate"/> reuses an instance returned with <see cref="ReturnToPool"/> before it makes a new one.</summary>
public static class GameObjectPool
{
	#region Fields
	private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);

	private static readonly Dictionary<GameObject, List<GameObject>> free = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);

	private static readonly HashSet<GameObject> pooled = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);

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
	public static GameObject Instantiate(GameObject prefab, Transform parent = null, Vector3? position = null, Quaternion? rotation = null, Vector3? scale = null)
	{
		GameObject instance = TakeFree(prefab);
		bool reused = instance;
		if (reused)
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
		if (reused)
		{
			// A reused instance is awakened again (its components hook up what OnReturnedToPool took off).
			instance.BroadcastMessage("Awake");
		}

		return instance;
	}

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

	public static bool Contains(GameObject instance)
	{
		return !ReferenceEquals(instance, null) && pooled.Contains(instance);
	}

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
