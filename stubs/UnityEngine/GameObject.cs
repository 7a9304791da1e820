// Stand-in for the Unity engine: GameObject (components, activation, messages by name).
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// An object in the scene: a Transform, other components, and an active flag.
	/// </summary>
	public sealed class GameObject : Object
	{
		#region Fields

		/// <summary>
		/// The components; the Transform comes first.
		/// </summary>
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		/// Whether this object lives in the scene (false for prefab assets, which get no messages).
		/// </summary>
		internal readonly bool inScene;

		/// <summary>
		/// The object's own name.
		/// </summary>
		private string goName;

		/// <summary>
		/// The local active flag.
		/// </summary>
		private bool active = true;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates an active object at the scene root with the given components; a RectTransform among them
		/// becomes the object's transform.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="components">Component types to add.</param>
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

		/// <summary>
		/// Creates an object without messages: in the scene at the root, or as a prefab asset.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="inScene">Whether it lives in the scene.</param>
		/// <param name="rect">Whether its transform is a RectTransform.</param>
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

		/// <summary>
		/// Gets the transform.
		/// </summary>
		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		/// <summary>
		/// Gets this object.
		/// </summary>
		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Gets or sets the layer (storage).
		/// </summary>
		public int layer { get; set; }

		/// <summary>
		/// Gets the local active flag.
		/// </summary>
		public bool activeSelf
		{
			get { return this.active; }
		}

		/// <summary>
		/// Gets whether this object and all its parents are active.
		/// </summary>
		public bool activeInHierarchy
		{
			get
			{
				Transform parent = this.transform.parent;
				return this.active && !this.destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		internal override string Name
		{
			get { return this.goName; }
			set { this.goName = value ?? string.Empty; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Activates or deactivates the object; Awake, OnEnable and OnDisable run at once in the subtree.
		/// </summary>
		/// <param name="value">The new active flag.</param>
		public void SetActive(bool value)
		{
			if (this.active == value || this.destroyed)
			{
				return;
			}

			this.active = value;
			this.RefreshTree();
		}

		/// <summary>
		/// Adds a component; on an active object its Awake and OnEnable run at once.
		/// </summary>
		/// <typeparam name="T">The component type.</typeparam>
		/// <returns>The component.</returns>
		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds a component; on an active object its Awake and OnEnable run at once.
		/// </summary>
		/// <param name="type">The component type.</param>
		/// <returns>The component.</returns>
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform))
			{
				return this.transform as RectTransform ?? this.transform.ToRectTransform();
			}

			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || typeof(Transform).IsAssignableFrom(type))
			{
				Debug.LogError("AddComponent: cannot add a component of type " + type.FullName);
				return null;
			}

			Component c = this.Attach(type);
			SerializedFields.ApplyDefaults(c);
			c.Refresh();
			return c;
		}

		/// <summary>
		/// The first component assignable to T, or null.
		/// </summary>
		/// <typeparam name="T">The type (class or interface).</typeparam>
		/// <returns>The component or null.</returns>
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

		/// <summary>
		/// The first component assignable to a type, or null.
		/// </summary>
		/// <param name="type">The type (class or interface).</param>
		/// <returns>The component or null.</returns>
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

		/// <summary>
		/// All components assignable to T.
		/// </summary>
		/// <typeparam name="T">The type (class or interface).</typeparam>
		/// <returns>The components.</returns>
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			this.Collect(list);
			return list.ToArray();
		}

		/// <summary>
		/// The first T found depth-first in this object and its children (active objects only unless asked).
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="includeInactive">Whether inactive objects are searched.</param>
		/// <returns>The component or null.</returns>
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = this.GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		/// <summary>
		/// All T found depth-first in this object and its children (active objects only unless asked).
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="includeInactive">Whether inactive objects are searched.</param>
		/// <returns>The components.</returns>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			foreach (GameObject go in this.Tree(includeInactive))
			{
				go.Collect(list);
			}

			return list.ToArray();
		}

		/// <summary>
		/// The first T on this object or a parent (active objects only unless asked).
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="includeInactive">Whether inactive objects are searched.</param>
		/// <returns>The component or null.</returns>
		public T GetComponentInParent<T>(bool includeInactive = false)
		{
			for (Transform t = this.transform; t != null; t = t.parent)
			{
				if (includeInactive || t.gameObject.activeInHierarchy)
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

		/// <summary>
		/// Calls the named method on every component of this object.
		/// </summary>
		/// <param name="methodName">The method name.</param>
		/// <param name="value">The argument, passed if the method takes one.</param>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in this.components.ToArray())
			{
				if (c)
				{
					Messages.Send(c, methodName, value);
				}
			}
		}

		/// <summary>
		/// Calls the named method on every component of this object and its active children.
		/// </summary>
		/// <param name="methodName">The method name.</param>
		/// <param name="parameter">The argument, passed if the method takes one.</param>
		public void BroadcastMessage(string methodName, object parameter = null)
		{
			foreach (GameObject go in this.Tree(false))
			{
				go.SendMessage(methodName, parameter);
			}
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Creates a prefab asset object: outside the scene, never sent messages.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="rect">Whether its transform is a RectTransform.</param>
		/// <returns>The object.</returns>
		internal static GameObject CreateAsset(string name, bool rect)
		{
			return new GameObject(name, false, rect);
		}

		/// <summary>
		/// Adds a component without defaults or messages.
		/// </summary>
		/// <param name="type">The component type.</param>
		/// <returns>The component.</returns>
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

		/// <summary>
		/// This object and its descendants depth-first; inactive branches skipped unless asked.
		/// </summary>
		/// <param name="includeInactive">Whether inactive objects are included.</param>
		/// <returns>The objects.</returns>
		internal List<GameObject> Tree(bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			if (includeInactive || this.activeInHierarchy)
			{
				this.AddTree(list, includeInactive);
			}

			return list;
		}

		/// <summary>
		/// Brings Awake, OnEnable and OnDisable up to date for every component in the subtree.
		/// </summary>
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

		/// <summary>
		/// Destroys the object and its subtree: OnDisable, then OnDestroy, then unlinking.
		/// </summary>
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

		/// <summary>
		/// Marks this object and its components destroyed and removes them from the scene lists.
		/// </summary>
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

		/// <summary>
		/// Adds this object's live components assignable to T to a list.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="list">The list.</param>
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

		/// <summary>
		/// Adds this object and its descendants depth-first.
		/// </summary>
		/// <param name="list">The list.</param>
		/// <param name="includeInactive">Whether inactive children are included.</param>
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
