// Stand-in for the maker's framework (elbeRo): MonoBehaviourSingleton<T>, a scene behaviour reached through a static Instance.
using UnityEngine;

/// <summary>A behaviour of which the scene holds one; <see cref="Instance"/> finds it, even while inactive.</summary>
public abstract class MonoBehaviourSingleton<T> : CachedMonoBehaviour where T : MonoBehaviourSingleton<T>
{
	#region Static
	private static T instance;

	static MonoBehaviourSingleton()
	{
		EngineHost.Resetting += () => instance = null;
	}

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = Object.FindObjectOfType<T>(true);
			}

			return instance;
		}
	}
	#endregion

	#region Unity messages
	protected override void Awake()
	{
		base.Awake();

		instance = (T)this;
		this.OnAwake();
	}
	#endregion

	#region Hooks
	protected virtual void OnAwake()
	{
	}
	#endregion
}
