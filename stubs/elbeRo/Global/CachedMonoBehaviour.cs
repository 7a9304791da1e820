// Stand-in for the maker's framework (elbeRo): CachedMonoBehaviour, the base behaviour with cached components.
using UnityEngine;

/// <summary>Base behaviour with shortcuts to its transform and game object (here nothing needs caching: they are plain lookups) that knows whether the application is shutting down.</summary>
public class CachedMonoBehaviour : MonoBehaviour
{
	#region Static
	static CachedMonoBehaviour()
	{
		EngineHost.Resetting += () => IsApplicationShuttingDown = false;
	}

	public static bool IsApplicationShuttingDown { get; private set; }
	#endregion

	#region Properties
	public Transform cachedTransform
	{
		get { return this.transform; }
	}

	public GameObject cachedGameObject
	{
		get { return this.gameObject; }
	}

	public RectTransform cachedRectTransform
	{
		get { return this.transform as RectTransform; }
	}
	#endregion

	#region Unity messages
	protected virtual void Awake()
	{
	}

	protected virtual void OnEnable()
	{
	}

	private void OnApplicationQuit()
	{
		IsApplicationShuttingDown = true;
	}
	#endregion
}
