// Stand-in for the maker's framework (elbeRo): Singleton<T>, a plain C# singleton created on first use.
using UnityEngine;

/// <summary>A plain object of which one exists; <see cref="Instance"/> creates it on first use.</summary>
public class Singleton<T> where T : class, new()
{
	#region Static
	private static T instance;

	static Singleton()
	{
		EngineHost.Resetting += () => instance = null;
	}

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}

			return instance;
		}
	}
	#endregion
}
