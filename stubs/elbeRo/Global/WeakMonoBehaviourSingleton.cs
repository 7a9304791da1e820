// Stand-in for the maker's framework (elbeRo): WeakMonoBehaviourSingleton<T>, a scene-bound singleton with an OnStart hook.
/// <summary>A singleton bound to its scene: never created on demand, gone with the scene. Its Start calls <see cref="OnStart"/>.</summary>
public abstract class WeakMonoBehaviourSingleton<T> : MonoBehaviourSingleton<T> where T : MonoBehaviourSingleton<T>
{
	#region Unity messages
	private void Start()
	{
		this.OnStart();
	}
	#endregion

	#region Hooks
	protected virtual void OnStart()
	{
	}
	#endregion
}
