// Stand-in for the Unity engine: GameObject (components, activation, messages by name).
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;

	/// <summary>An object in the scene: a Transform, other components, and an active flag.</summary>
	public sealed class GameObject : Object
	{
		#region Fields

		internal readonly List<Component> components = new List<Component>();

		internal readonly bool inScene;

		private string goName;

		private bool active = true;

		#endregion

		#region Constructors

		public GameObject(string name, params Type[] components) : this(name, true, Array.IndexOf(components, typeof(RectTransform)) >= 0)
		{
			foreach (Type t in components)
			{
				if (t != typeof(RectTransform) && t != typeof(Transform))
				{
					this.AddComponent(t);
				}
			}
		}

		internal GameObject(string name, bool inScene, bool rect)
		{
			this.goName = name ?? string.Empty;
			this.inScene = inScene;
			Transform t = (Transform)Activator.CreateInstance(rect ? typeof(RectTransform) : typeof(Transform), true);
			t.go = this;
			this.components.Add(t);
			if (inScene)
			{
				Scene.Roots.Add(this);
				Scene.Components.Add(t);
			}
		}

		#endregion

		#region Properties

		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Any int is kept here, unlike Unity, which accepts only layers 0 to 31 and logs an error
		/// otherwise.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf
		{
			get { return this.active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = this.transform.parent;
				return this.active && !this.destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		internal override string Name
		{
			get { return this.goName; }
			set { this.goName = value ?? string.Empty; }
		}

		#endregion

		#region Public methods

		public void SetActive(bool value)
		{
			// A destroyed object ignores the call here, unlike Unity, which throws a
			// MissingReferenceException on a destroyed object.
			if (this.active == value || this.destroyed)
			{
				return;
			}

			this.active = value;
			this.RefreshTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform))
			{
				return this.transform as RectTransform ?? this.transform.ToRectTransform();
			}

			Component c = this.Attach(type);
			SerializedFields.ApplyDefaults(c);
			c.Refresh();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in this.components)
			{
				if (c is T found && c)
				{
					return found;
				}
			}

			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in this.components)
			{
				if (type.IsInstanceOfType(c) && c)
				{
					return c;
				}
			}

			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			this.Collect(list);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = this.GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			foreach (GameObject go in this.Tree(includeInactive))
			{
				go.Collect(list);
			}

			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = this.transform; t != null; t = t.parent)
			{
				if (t.gameObject.activeInHierarchy)
				{
					T found = t.gameObject.GetComponent<T>();
					if (found != null)
					{
						return found;
					}
				}
			}

			return default(T);
		}

		public void SendMessage(string methodName, object value = null)
		{
			// Each component is called even if this object is inactive, and nothing is logged when
			// no component has the method, unlike Unity, which sends no messages to inactive
			// objects and logs an error for a message without a receiver.
			foreach (Component c in this.components.ToArray())
			{
				if (c)
				{
					Messages.Send(c, methodName, value);
				}
			}
		}

		public void BroadcastMessage(string methodName, object parameter = null)
		{
			foreach (GameObject go in this.Tree(false))
			{
				go.SendMessage(methodName, parameter);
			}
		}

		#endregion

		#region Internal methods

		internal static GameObject CreateAsset(string name, bool rect)
		{
			return new GameObject(name, false, rect);
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			this.components.Add(c);
			if (this.inScene)
			{
				Scene.Components.Add(c);
			}

			return c;
		}

		internal List<GameObject> Tree(bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			if (includeInactive || this.activeInHierarchy)
			{
				this.AddTree(list, includeInactive);
			}

			return list;
		}

		internal void RefreshTree()
		{
			List<Component> all = new List<Component>();
			foreach (GameObject go in this.Tree(true))
			{
				all.AddRange(go.components);
			}

			foreach (Component c in all)
			{
				c.Refresh();
			}
		}

		internal override void DestroyNow()
		{
			List<GameObject> tree = this.Tree(true);
			List<Component> all = new List<Component>();
			foreach (GameObject go in tree)
			{
				all.AddRange(go.components);
			}

			foreach (Component c in all)
			{
				c.SendDisable();
			}

			foreach (Component c in all)
			{
				c.SendDestroy();
			}

			this.transform.Unlink();
			foreach (GameObject go in tree)
			{
				go.MarkDestroyed();
			}
		}

		internal void MarkDestroyed()
		{
			this.destroyed = true;
			foreach (Component c in this.components)
			{
				c.destroyed = true;
				Scene.Components.Remove(c);
			}
		}

		#endregion

		#region Private methods

		private void Collect<T>(List<T> list)
		{
			foreach (Component c in this.components)
			{
				if (c is T found && c)
				{
					list.Add(found);
				}
			}
		}

		private void AddTree(List<GameObject> list, bool includeInactive)
		{
			list.Add(this);
			foreach (Transform child in this.transform.children.ToArray())
			{
				if (includeInactive || child.gameObject.activeSelf)
				{
					child.gameObject.AddTree(list, includeInactive);
				}
			}
		}

		#endregion
	}
}
