// Stand-in for the Unity engine: Transform (hierarchy, sibling order, local and world placement).
namespace UnityEngine
{
	using System.Collections.Generic;

	/// <summary>Position, rotation and scale of a GameObject, and its place in the hierarchy.</summary>
	public class Transform : Component
	{
		#region Fields

		internal readonly List<Transform> children = new List<Transform>();

		private Transform parentTransform;

		private Quaternion rotationLocal = Quaternion.identity;

		private Vector3 scaleLocal = new Vector3(1f, 1f, 1f);

		#endregion

		#region Properties

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation
		{
			get { return this.rotationLocal; }
			set { this.rotationLocal = value; }
		}

		public Vector3 localScale
		{
			get { return this.scaleLocal; }
			set { this.scaleLocal = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return this.rotationLocal.ToEuler(); }
		}

		public Vector3 position
		{
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.TransformPoint(this.localPosition); }
			set { this.localPosition = this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.rotationLocal : this.parentTransform.rotation * this.rotationLocal; }
			set { this.rotationLocal = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
		}

		public Vector3 up
		{
			get { return this.rotation * new Vector3(0f, 1f, 0f); }
		}

		public Transform parent
		{
			get { return this.parentTransform; }
			set { this.SetParent(value, true); }
		}

		public int childCount
		{
			get { return this.children.Count; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Vector3 o = this.TransformPoint(Vector3.zero);
				Vector3 x = this.TransformPoint(new Vector3(1f, 0f, 0f)) - o;
				Vector3 y = this.TransformPoint(new Vector3(0f, 1f, 0f)) - o;
				Vector3 z = this.TransformPoint(Vector3.forward) - o;
				return new Matrix4x4
				{
					m00 = x.x, m01 = y.x, m02 = z.x, m03 = o.x,
					m10 = x.y, m11 = y.y, m12 = z.y, m13 = o.y,
					m20 = x.z, m21 = y.z, m22 = z.z, m23 = o.z,
					m33 = 1f,
				};
			}
		}

		/// <summary>
		/// Multiplies the local scales up the parent chain one axis at a time and ignores
		/// rotations. Unity's public lossyScale is read from the world matrix, so the two differ
		/// under a rotated parent with uneven scale, and so does the scale that SetParent keeps.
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

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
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

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = this.localPosition + (this.rotationLocal * Vector3.Scale(this.scaleLocal, position));
			return this.parentTransform == null ? p : this.parentTransform.TransformPoint(p);
		}

		/// <summary>
		/// A bad index gives the List indexer's ArgumentOutOfRangeException here, where Unity
		/// throws a UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		public int GetSiblingIndex()
		{
			return this.parentTransform != null ? this.parentTransform.children.IndexOf(this) : Scene.Roots.IndexOf(this.gameObject);
		}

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

		public void SetAsLastSibling()
		{
			this.SetSiblingIndex(int.MaxValue);
		}

		#endregion

		#region Internal methods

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

		private Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = this.parentTransform == null ? world : this.parentTransform.InverseTransformPoint(world);
			p = Quaternion.Inverse(this.rotationLocal) * (p - this.localPosition);
			return new Vector3(Divide(p.x, this.scaleLocal.x), Divide(p.y, this.scaleLocal.y), Divide(p.z, this.scaleLocal.z));
		}

		private static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		private static void Move<T>(List<T> list, T item, int index)
		{
			list.Remove(item);
			list.Insert(index < 0 ? 0 : (index > list.Count ? list.Count : index), item);
		}

		#endregion
	}
}
