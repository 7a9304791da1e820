// Stand-in for the Unity engine: MonoBehaviour (script base; messages are found by name, coroutines run on host frames).
namespace UnityEngine
{
	using System.Collections;

	/// <summary>Base class of scripts. It declares no message methods: Awake, OnEnable, Start, Update, LateUpdate, OnDisable and OnDestroy are found by name on the script's own classes.</summary>
	public class MonoBehaviour : Behaviour
	{
		#region Fields

		internal bool started;

		#endregion

		#region Public methods

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!this.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + this.name + "' is inactive!");
				return null;
			}

			return Coroutines.Start(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				Coroutines.Stop(this, routine);
			}
		}

		#endregion
	}
}
