// Stand-in for the maker's framework (elbeRo): CachedMonoBehaviour, the base behaviour with cached components.
using UnityEngine;

/// <summary>Base behaviour that caches its transform and game object and knows whether the application is shutting down.</summary>
public class CachedMonoBehaviour : MonoBehaviour
{
	#region Fields
	private Transform transformCache;
	private GameObject gameObjectCache;
	private RectTransform rectTransformCache;
	#endregion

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
		get
		{
			if (ReferenceEquals(this.transformCache, null))
			{
				this.transformCache = this.transform;
			}

			return this.transformCache;
		}
	}

	public GameObject cachedGameObject
	{
		get
		{
			if (ReferenceEquals(this.gameObjectCache, null))
			{
				this.gameObjectCache = this.gameObject;
			}

			return this.gameObjectCache;
		}
	}

	public RectTransform cachedRectTransform
	{
		get
		{
			if (ReferenceEquals(this.rectTransformCache, null))
			{
				this.rectTransformCache = this.cachedTransform as RectTransform;
			}

			return this.rectTransformCache;
		}
	}
	#endregion

	#region Unity messages
	protected virtual void Awake()
	{
		this.transformCache = this.transform;
		this.gameObjectCache = this.gameObject;
		this.rectTransformCache = this.transformCache as RectTransform;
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
