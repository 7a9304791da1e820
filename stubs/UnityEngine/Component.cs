// Stand-in for the Unity engine: Component (its GameObject, the GetComponent family, lifecycle state).
namespace UnityEngine
{
	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		#region Fields

		internal GameObject go;

		internal bool awoken;

		internal bool enabledSent;

		#endregion

		#region Properties

		/// <summary>
		/// After the component is destroyed this still returns its GameObject, unlike Unity, which
		/// throws MissingReferenceException on that access.
		/// </summary>
		public GameObject gameObject
		{
			get { return this.go; }
		}

		public Transform transform
		{
			get { return this.go.transform; }
		}

		internal override string Name
		{
			get { return this.go.name; }
			set { this.go.name = value; }
		}

		internal virtual bool IsEnabledBehaviour
		{
			get { return false; }
		}

		#endregion

		#region Public methods

		public T GetComponent<T>()
		{
			return this.go.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return this.go.GetComponents<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return this.go.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return this.go.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return this.go.GetComponentInParent<T>();
		}

		#endregion

		#region Internal methods

		internal void Refresh()
		{
			if (this.destroyed || !this.go.inScene)
			{
				return;
			}

			if (!this.awoken && this.go.activeInHierarchy)
			{
				this.awoken = true;
				Messages.Send(this, "Awake");
			}

			bool wanted = this.awoken && !this.destroyed && this.go.activeInHierarchy && this.IsEnabledBehaviour;
			if (wanted && !this.enabledSent)
			{
				this.enabledSent = true;
				Messages.Send(this, "OnEnable");
			}
			else if (!wanted)
			{
				this.SendDisable();
			}
		}

		internal void SendDisable()
		{
			if (this.enabledSent)
			{
				this.enabledSent = false;
				Messages.Send(this, "OnDisable");
			}

			MonoBehaviour behaviour = this as MonoBehaviour;
			if (behaviour != null && (!this.go.activeInHierarchy || this.destroyed))
			{
				Coroutines.Stop(behaviour, null);
			}
		}

		internal void SendDestroy()
		{
			if (this.awoken)
			{
				this.awoken = false;
				Messages.Send(this, "OnDestroy");
			}
		}

		#endregion
	}
}
