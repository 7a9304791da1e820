// Stand-in for the maker's framework (elbeRo): SceneManager, the notice that a level starts loading.
using System;
using UnityEngine;

namespace elbeRo
{
	/// <summary>Level loading of the framework. The fragment loads no level, so the event is never raised here; listeners register and unregister with it.</summary>
	public static class SceneManager
	{
		#region Constructors
		static SceneManager()
		{
			EngineHost.Resetting += () => OnStartLoadLevel = null;
		}
		#endregion

		#region Events
		public static event Action<string> OnStartLoadLevel;
		#endregion
	}
}
