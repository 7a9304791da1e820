// Stand-in for the Unity engine: Object (identity, the destroyed-equals-null rule, Instantiate, Destroy, FindObjectsOfType).
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;

	/// <summary>Base class of everything the engine can reference. A destroyed object compares equal to null and converts to false.</summary>
	public class Object
	{
		#region Fields

		private string objectName = string.Empty;

		internal bool destroyed;

		#endregion

		#region Properties

		public string name
		{
			get { return this.Name; }
			set { this.Name = value; }
		}

		public HideFlags hideFlags { get; set; }

		internal virtual string Name
		{
			get { return this.objectName; }
			set { this.objectName = value ?? string.Empty; }
		}

		#endregion

		#region Operators

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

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

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		#endregion

		#region Public methods

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent);
		}

		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Scene.DestroyLater(obj);
			}
		}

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
		/// Equals is plain reference equality here, so Equals(null) on a destroyed object is false,
		/// unlike Unity, whose Equals treats a destroyed object as equal to null, as the ==
		/// operator does.
		/// </summary>
		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return this.destroyed ? "null" : this.name + " (" + this.GetType().FullName + ")";
		}

		#endregion

		#region Internal methods

		internal virtual void DestroyNow()
		{
			this.destroyed = true;
		}

		#endregion
	}
}
