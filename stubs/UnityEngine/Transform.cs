// Stand-in for the Unity engine: Transform (hierarchy, sibling order, local and world placement).
namespace UnityEngine
{
	using System.Collections.Generic;

	/// <summary>
	/// Position, rotation and scale of a GameObject, and its place in the hierarchy.
	/// </summary>
	public class Transform : Component
	{
		#region Fields

		/// <summary>
		/// The children in sibling order.
		/// </summary>
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// The parent or null.
		/// </summary>
		private Transform parentTransform;

		/// <summary>
		/// The local rotation.
		/// </summary>
		private Quaternion rotationLocal = Quaternion.identity;

		/// <summary>
		/// The local scale.
		/// </summary>
		private Vector3 scaleLocal = new Vector3(1f, 1f, 1f);

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the position relative to the parent.
		/// </summary>
		public Vector3 localPosition { get; set; }

		/// <summary>
		/// Gets or sets the rotation relative to the parent.
		/// </summary>
		public Quaternion localRotation
		{
			get { return this.rotationLocal; }
			set { this.rotationLocal = value; }
		}

		/// <summary>
		/// Gets or sets the scale relative to the parent.
		/// </summary>
		public Vector3 localScale
		{
			get { return this.scaleLocal; }
			set { this.scaleLocal = value; }
		}

		/// <summary>
		/// Gets the local rotation as Euler angles in degrees.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get { return this.rotationLocal.ToEuler(); }
		}

		/// <summary>
		/// Gets or sets the world position.
		/// </summary>
		public Vector3 position
		{
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.localToWorldMatrix.MultiplyPoint3x4(this.localPosition); }
			set { this.localPosition = this.parentTransform == null ? value : this.parentTransform.localToWorldMatrix.inverse.MultiplyPoint3x4(value); }
		}

		/// <summary>
		/// Gets or sets the world rotation.
		/// </summary>
		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.rotationLocal : this.parentTransform.rotation * this.rotationLocal; }
			set { this.rotationLocal = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
		}

		/// <summary>
		/// Gets the world up direction.
		/// </summary>
		public Vector3 up
		{
			get { return this.rotation * new Vector3(0f, 1f, 0f); }
		}

		/// <summary>
		/// Gets or sets the parent; the world placement is kept.
		/// </summary>
		public Transform parent
		{
			get { return this.parentTransform; }
			set { this.SetParent(value, true); }
		}

		/// <summary>
		/// Gets the topmost transform of the hierarchy.
		/// </summary>
		public Transform root
		{
			get { return this.parentTransform == null ? this : this.parentTransform.root; }
		}

		/// <summary>
		/// Gets the number of children.
		/// </summary>
		public int childCount
		{
			get { return this.children.Count; }
		}

		/// <summary>
		/// Gets the local-to-world matrix (TRS composed up the parent chain).
		/// </summary>
		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(this.localPosition, this.rotationLocal, this.scaleLocal);
				return this.parentTransform == null ? local : this.parentTransform.localToWorldMatrix * local;
			}
		}

		/// <summary>
		/// Gets the approximate world scale (the product of the local scales).
		/// </summary>
		private Vector3 LossyScale
		{
			get
			{
				Vector3 s = this.scaleLocal;
				return this.parentTransform == null ? s : Vector3.Scale(this.parentTransform.LossyScale, s);
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Sets the parent, keeping the world placement.
		/// </summary>
		/// <param name="newParent">The parent or null.</param>
		public void SetParent(Transform newParent)
		{
			this.SetParent(newParent, true);
		}

		/// <summary>
		/// Sets the parent (last sibling); activation messages run if activeInHierarchy changes.
		/// </summary>
		/// <param name="newParent">The parent or null.</param>
		/// <param name="worldPositionStays">Whether the world placement is kept rather than the local one.</param>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			for (Transform t = newParent; t != null; t = t.parentTransform)
			{
				if (t == this)
				{
					Debug.LogError("Setting the parent of '" + this.name + "' would create a cycle.");
					return;
				}
			}

			Vector3 worldPosition = this.position;
			Quaternion worldRotation = this.rotation;
			Vector3 worldScale = this.LossyScale;
			bool wasActive = this.gameObject.activeInHierarchy;
			this.SetParentRaw(newParent);
			if (worldPositionStays)
			{
				this.position = worldPosition;
				this.rotation = worldRotation;
				Vector3 p = newParent == null ? new Vector3(1f, 1f, 1f) : newParent.LossyScale;
				this.scaleLocal = new Vector3(Divide(worldScale.x, p.x), Divide(worldScale.y, p.y), Divide(worldScale.z, p.z));
			}

			if (wasActive != this.gameObject.activeInHierarchy)
			{
				this.gameObject.RefreshTree();
			}
		}

		/// <summary>
		/// Transforms a local point to world space.
		/// </summary>
		/// <param name="position">The local point.</param>
		/// <returns>The world point.</returns>
		public Vector3 TransformPoint(Vector3 position)
		{
			return this.localToWorldMatrix.MultiplyPoint3x4(position);
		}

		/// <summary>
		/// The child at an index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The child.</returns>
		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		/// <summary>
		/// The index among the siblings (or among the scene roots).
		/// </summary>
		/// <returns>The index.</returns>
		public int GetSiblingIndex()
		{
			return this.parentTransform != null ? this.parentTransform.children.IndexOf(this) : Scene.Roots.IndexOf(this.gameObject);
		}

		/// <summary>
		/// Moves this transform to an index among its siblings.
		/// </summary>
		/// <param name="index">The index (clamped).</param>
		public void SetSiblingIndex(int index)
		{
			if (this.parentTransform != null)
			{
				Move(this.parentTransform.children, this, index);
			}
			else if (Scene.Roots.Contains(this.gameObject))
			{
				Move(Scene.Roots, this.gameObject, index);
			}
		}

		/// <summary>
		/// Moves this transform to the end of its siblings.
		/// </summary>
		public void SetAsLastSibling()
		{
			this.SetSiblingIndex(int.MaxValue);
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Moves this transform under a parent (as last child) with no placement change or messages.
		/// </summary>
		/// <param name="newParent">The parent or null.</param>
		internal void SetParentRaw(Transform newParent)
		{
			this.Unlink();
			this.parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
			else if (this.gameObject.inScene)
			{
				Scene.Roots.Add(this.gameObject);
			}
		}

		/// <summary>
		/// Removes this transform from its parent's children (or from the scene roots).
		/// </summary>
		internal void Unlink()
		{
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
				this.parentTransform = null;
			}
			else
			{
				Scene.Roots.Remove(this.gameObject);
			}
		}

		/// <summary>
		/// Replaces this transform with a RectTransform holding the same placement and links.
		/// </summary>
		/// <returns>The new RectTransform.</returns>
		internal RectTransform ToRectTransform()
		{
			RectTransform rect = new RectTransform();
			rect.go = this.go;
			rect.localPosition = this.localPosition;
			rect.rotationLocal = this.rotationLocal;
			rect.scaleLocal = this.scaleLocal;
			rect.parentTransform = this.parentTransform;
			if (this.parentTransform != null)
			{
				this.parentTransform.children[this.parentTransform.children.IndexOf(this)] = rect;
			}

			rect.children.AddRange(this.children);
			foreach (Transform child in this.children)
			{
				child.parentTransform = rect;
			}

			this.go.components[0] = rect;
			int index = Scene.Components.IndexOf(this);
			if (index >= 0)
			{
				Scene.Components[index] = rect;
			}

			rect.awoken = this.awoken;
			this.destroyed = true;
			return rect;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Divides, giving 0 for a zero divisor.
		/// </summary>
		/// <param name="a">The dividend.</param>
		/// <param name="b">The divisor.</param>
		/// <returns>The quotient.</returns>
		private static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		/// <summary>
		/// Moves an item to a clamped index in a list.
		/// </summary>
		/// <typeparam name="T">The item type.</typeparam>
		/// <param name="list">The list.</param>
		/// <param name="item">The item.</param>
		/// <param name="index">The index.</param>
		private static void Move<T>(List<T> list, T item, int index)
		{
			list.Remove(item);
			list.Insert(index < 0 ? 0 : (index > list.Count ? list.Count : index), item);
		}

		#endregion
	}
}
