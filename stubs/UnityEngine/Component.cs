// Stand-in for the Unity engine: Component (its GameObject, the GetComponent family, lifecycle state).
namespace UnityEngine
{
	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object
	{
		#region Fields

		/// <summary>
		/// The object this component belongs to.
		/// </summary>
		internal GameObject go;

		/// <summary>
		/// Whether Awake has run.
		/// </summary>
		internal bool awoken;

		/// <summary>
		/// Whether OnEnable has run without a matching OnDisable.
		/// </summary>
		internal bool enabledSent;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the GameObject.
		/// </summary>
		public GameObject gameObject
		{
			get { return this.go; }
		}

		/// <summary>
		/// Gets the GameObject's transform.
		/// </summary>
		public Transform transform
		{
			get { return this.go.transform; }
		}

		/// <summary>
		/// Gets or sets the GameObject's name.
		/// </summary>
		internal override string Name
		{
			get { return this.go.name; }
			set { this.go.name = value; }
		}

		/// <summary>
		/// Gets whether OnEnable applies to this component and it is enabled.
		/// </summary>
		internal virtual bool IsEnabledBehaviour
		{
			get { return false; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The first component of the GameObject assignable to T, or null.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <returns>The component or null.</returns>
		public T GetComponent<T>()
		{
			return this.go.GetComponent<T>();
		}

		/// <summary>
		/// All components of the GameObject assignable to T.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <returns>The components.</returns>
		public T[] GetComponents<T>()
		{
			return this.go.GetComponents<T>();
		}

		/// <summary>
		/// The first T depth-first in the GameObject and its children.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="includeInactive">Whether inactive objects are searched.</param>
		/// <returns>The component or null.</returns>
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return this.go.GetComponentInChildren<T>(includeInactive);
		}

		/// <summary>
		/// All T depth-first in the GameObject and its children.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="includeInactive">Whether inactive objects are searched.</param>
		/// <returns>The components.</returns>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return this.go.GetComponentsInChildren<T>(includeInactive);
		}

		/// <summary>
		/// The first T on the GameObject or a parent.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="includeInactive">Whether inactive objects are searched.</param>
		/// <returns>The component or null.</returns>
		public T GetComponentInParent<T>(bool includeInactive = false)
		{
			return this.go.GetComponentInParent<T>(includeInactive);
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Runs Awake, OnEnable or OnDisable as the object's activity and the enabled flag now require.
		/// </summary>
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

		/// <summary>
		/// Runs OnDisable if OnEnable ran; stops coroutines once the object is inactive.
		/// </summary>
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

		/// <summary>
		/// Runs OnDestroy if Awake ran.
		/// </summary>
		internal void SendDestroy()
		{
			if (this.awoken)
			{
				this.awoken = false;
				Messages.Send(this, "OnDestroy");
			}
		}

		/// <summary>
		/// Destroys this component: OnDisable, OnDestroy, removal from its GameObject.
		/// </summary>
		internal override void DestroyNow()
		{
			if (this is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + this.name + "'.");
				return;
			}

			this.destroyed = true;
			this.SendDisable();
			this.SendDestroy();
			this.go.components.Remove(this);
			Scene.Components.Remove(this);
		}

		#endregion
	}
}
