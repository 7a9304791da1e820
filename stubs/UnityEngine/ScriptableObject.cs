// Stand-in for the Unity engine: ScriptableObject (data assets; CreateInstance fills serializer defaults, then Awake and OnEnable).
namespace UnityEngine
{
	using System;

	/// <summary>A data asset outside the scene.</summary>
	public class ScriptableObject : Object
	{
		#region Public methods

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T so = (T)CreateRaw(typeof(T));
			so.SendCreated();
			return so;
		}

		#endregion

		#region Internal methods

		internal static ScriptableObject CreateRaw(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			SerializedFields.ApplyDefaults(so);
			Scene.Assets.Add(so);
			return so;
		}

		internal void SendCreated()
		{
			Messages.Send(this, "Awake");
			Messages.Send(this, "OnEnable");
		}

		#endregion
	}
}
