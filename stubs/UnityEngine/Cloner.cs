// Stand-in for the Unity engine: the cloning behind Object.Instantiate.
namespace UnityEngine
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;

	/// <summary>Clones objects as Instantiate does: a GameObject hierarchy with its components, serialized fields copied, references into the cloned hierarchy pointed at the clones, then Awake and OnEnable.</summary>
	internal static class Cloner
	{
		#region Internal methods

		internal static Object Clone(Object original, Transform parent)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			ScriptableObject asset = original as ScriptableObject;
			if (asset != null)
			{
				ScriptableObject copy = ScriptableObject.CreateRaw(asset.GetType());
				map[asset] = copy;
				CopyFields(asset, copy, map);
				copy.name = asset.name + "(Clone)";
				copy.SendCreated();
				return copy;
			}

			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject root = CloneTree(source, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}

			root.transform.SetParentRaw(parent);

			root.RefreshTree();
			return map[original];
		}

		#endregion

		#region Private methods

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			Transform from = source.transform;
			GameObject clone = new GameObject(source.name, true, from is RectTransform);
			clone.layer = source.layer;
			if (!source.activeSelf)
			{
				clone.SetActive(false);
			}

			Transform to = clone.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			// Of a RectTransform's own values only sizeDelta is copied here, unlike Unity, whose
			// clone also keeps the source's anchors and pivot.
			if (from is RectTransform)
			{
				((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
			}

			map[source] = clone;
			map[from] = to;
			foreach (Component c in source.components)
			{
				if (c && !(c is Transform))
				{
					map[c] = clone.Attach(c.GetType());
				}
			}

			foreach (Transform child in from.children)
			{
				CloneTree(child.gameObject, map).transform.SetParentRaw(to);
			}

			return clone;
		}

		private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields.Of(from.GetType()))
			{
				f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
			}
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || value is string || value.GetType().IsValueType || depth > 10)
			{
				return value;
			}

			Object reference = value as Object;
			if (!ReferenceEquals(reference, null))
			{
				Object mapped;
				return map.TryGetValue(reference, out mapped) ? mapped : value;
			}

			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				}

				return copy;
			}

			IList list = value as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(CopyValue(item, map, depth + 1));
				}

				return copy;
			}

			if (SerializedFields.IsSerializableClassOrStruct(value.GetType()))
			{
				object copy = SerializedFields.NewInstance(value.GetType());
				foreach (FieldInfo f in SerializedFields.Of(value.GetType()))
				{
					f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				}

				return copy;
			}

			return value;
		}

		#endregion
	}
}
