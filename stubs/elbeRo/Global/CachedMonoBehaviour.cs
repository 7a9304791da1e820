// Stand-in for the maker's framework (elbeRo): CachedMonoBehaviour, the base behaviour with cached components.
using UnityEngine;

/// <summary>
/// Base behaviour that caches its transform and game object and knows whether the application is
/// shutting down.
/// </summary>
/// <remarks>
/// Declares no OnDisable, Update, OnDestroy or Start: subclasses declare their own.
/// </remarks>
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

	/// <summary>
	/// Gets whether the application is quitting (set on OnApplicationQuit).
	/// </summary>
	public static bool IsApplicationShuttingDown { get; private set; }
	#endregion

	#region Properties
	/// <summary>
	/// Gets the transform, looked up once.
	/// </summary>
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

	/// <summary>
	/// Gets the game object, looked up once.
	/// </summary>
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

	/// <summary>
	/// Gets the transform as a RectTransform (null when it is a plain Transform).
	/// </summary>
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
	/// <summary>
	/// Fills the caches; subclasses call base.Awake() first.
	/// </summary>
	protected virtual void Awake()
	{
		this.transformCache = this.transform;
		this.gameObjectCache = this.gameObject;
		this.rectTransformCache = this.transformCache as RectTransform;
	}

	/// <summary>
	/// Hook for subclasses; does nothing here.
	/// </summary>
	protected virtual void OnEnable()
	{
	}

	private void OnApplicationQuit()
	{
		IsApplicationShuttingDown = true;
	}
	#endregion
}
