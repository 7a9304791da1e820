// Stand-in for the maker's framework (elbeRo): the hidden behaviour on which the global Coroutine class runs its routines.
using UnityEngine;

/// <summary>Hidden behaviour, made on first use, whose StartCoroutine runs the routines of <see cref="Coroutine"/> on the engine's frames.</summary>
internal sealed class CoroutineRunner : MonoBehaviour
{
	#region Static
	private static CoroutineRunner instance;

	static CoroutineRunner()
	{
		EngineHost.Resetting += () => instance = null;
	}

	public static CoroutineRunner Instance
	{
		get
		{
			if (!instance)
			{
				instance = new GameObject("CoroutineRunner").AddComponent<CoroutineRunner>();
			}

			return instance;
		}
	}
	#endregion
}
