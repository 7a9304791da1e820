// Stand-in for the Unity engine: ScriptableObject (data assets; CreateInstance fills serializer defaults, then Awake and OnEnable).
namespace UnityEngine
{
	using System;

	/// <summary>
	/// A data asset outside the scene.
	/// </summary>
	public class ScriptableObject : Object
	{
		#region Fields

		/// <summary>
		/// Whether OnEnable has run without a matching OnDisable.
		/// </summary>
		private bool enabledSent;

		#endregion

		#region Public methods

		/// <summary>
		/// Creates an instance: serializer defaults, then Awake and OnEnable.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <returns>The instance.</returns>
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T so = (T)CreateRaw(typeof(T));
			so.SendCreated();
			return so;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Creates an instance with serializer defaults but no messages (the loader fills it, then calls SendCreated).
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>The instance.</returns>
		internal static ScriptableObject CreateRaw(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			SerializedFields.ApplyDefaults(so);
			Scene.Assets.Add(so);
			return so;
		}

		/// <summary>
		/// Sends Awake and OnEnable, as Unity does when an asset is created or loaded.
		/// </summary>
		internal void SendCreated()
		{
			Messages.Send(this, "Awake");
			if (!this.destroyed && !this.enabledSent)
			{
				this.enabledSent = true;
				Messages.Send(this, "OnEnable");
			}
		}

		/// <summary>
		/// Destroys the asset: OnDisable, OnDestroy.
		/// </summary>
		internal override void DestroyNow()
		{
			this.destroyed = true;
			if (this.enabledSent)
			{
				this.enabledSent = false;
				Messages.Send(this, "OnDisable");
			}

			Messages.Send(this, "OnDestroy");
			Scene.Assets.Remove(this);
		}

		#endregion
	}
}
