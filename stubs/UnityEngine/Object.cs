// Stand-in for the Unity engine: Object (identity, the destroyed-equals-null rule, Instantiate, Destroy, FindObjectsOfType).
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Base class of everything the engine can reference. A destroyed object compares equal to null and converts to false.
	/// </summary>
	public class Object
	{
		#region Fields

		/// <summary>
		/// The name of an object that is not a GameObject or Component.
		/// </summary>
		private string objectName = string.Empty;

		/// <summary>
		/// Set once the object is destroyed.
		/// </summary>
		internal bool destroyed;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name (a component shares its GameObject's name).
		/// </summary>
		public string name
		{
			get { return this.Name; }
			set { this.Name = value; }
		}

		/// <summary>
		/// Gets or sets the hide flags (storage only).
		/// </summary>
		public HideFlags hideFlags { get; set; }

		/// <summary>
		/// Gets or sets the name; components forward to their GameObject.
		/// </summary>
		internal virtual string Name
		{
			get { return this.objectName; }
			set { this.objectName = value ?? string.Empty; }
		}

		#endregion

		#region Operators

		/// <summary>
		/// True if the object exists and is not destroyed.
		/// </summary>
		/// <param name="o">The object.</param>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>
		/// Equal if both are null or destroyed, or both are the same object.
		/// </summary>
		/// <param name="a">The first object.</param>
		/// <param name="b">The second object.</param>
		/// <returns>True if equal.</returns>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a;
			bool bNull = !b;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}

			return ReferenceEquals(a, b);
		}

		/// <summary>
		/// The negation of ==.
		/// </summary>
		/// <param name="a">The first object.</param>
		/// <param name="b">The second object.</param>
		/// <returns>True if not equal.</returns>
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Clones an object: a GameObject with its hierarchy, a component with its GameObject, or an asset.
		/// </summary>
		/// <typeparam name="T">The object type.</typeparam>
		/// <param name="original">The original.</param>
		/// <returns>The clone.</returns>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null);
		}

		/// <summary>
		/// Clones an object under a parent, keeping its local placement.
		/// </summary>
		/// <typeparam name="T">The object type.</typeparam>
		/// <param name="original">The original.</param>
		/// <param name="parent">The parent.</param>
		/// <returns>The clone.</returns>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent);
		}

		/// <summary>
		/// Destroys an object at the end of the current frame.
		/// </summary>
		/// <param name="obj">The object.</param>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Scene.DestroyLater(obj);
			}
		}

		/// <summary>
		/// Destroys an object at once.
		/// </summary>
		/// <param name="obj">The object.</param>
		public static void DestroyImmediate(Object obj)
		{
			if (obj)
			{
				obj.DestroyNow();
			}
		}

		/// <summary>
		/// The first scene object of a type (inactive ones too if asked), or null.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="includeInactive">Whether inactive objects count.</param>
		/// <returns>The object or null.</returns>
		public static T FindObjectOfType<T>(bool includeInactive) where T : Object
		{
			foreach (Object o in Scene.AllObjects(includeInactive))
			{
				T t = o as T;
				if (t)
				{
					return t;
				}
			}

			return null;
		}

		/// <summary>
		/// All live objects of a type: components and GameObjects active in the scene, and loaded assets.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <returns>The objects.</returns>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in Scene.AllObjects(false))
			{
				T t = o as T;
				if (t)
				{
					found.Add(t);
				}
			}

			return found.ToArray();
		}

		/// <summary>
		/// Equality is identity.
		/// </summary>
		/// <param name="other">The other object.</param>
		/// <returns>True if the same object.</returns>
		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		/// <summary>
		/// The identity hash.
		/// </summary>
		/// <returns>The hash.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Name and type, as Unity prints objects.
		/// </summary>
		/// <returns>The text.</returns>
		public override string ToString()
		{
			return this.destroyed ? "null" : this.name + " (" + this.GetType().FullName + ")";
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Destroys this object now (messages, unlinking, marking).
		/// </summary>
		internal virtual void DestroyNow()
		{
			this.destroyed = true;
		}

		#endregion
	}
}
