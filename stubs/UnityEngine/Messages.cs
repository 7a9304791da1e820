// Stand-in for the Unity engine: message dispatch by method name (Awake, OnEnable, SendMessage, ...).
namespace UnityEngine
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;

	/// <summary>Calls a message method the way Unity finds it: the first declaration met walking up from the object's own class, private ones included; with no parameter or with one.</summary>
	internal static class Messages
	{
		#region Fields

		private static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		#endregion

		#region Internal methods

		internal static void Send(object target, string message, object arg = null)
		{
			MethodInfo method = Find(target.GetType(), message);
			if (method == null)
			{
				return;
			}

			object[] args = method.GetParameters().Length == 0 ? null : new object[] { arg };
			object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			IEnumerator routine = result as IEnumerator;
			MonoBehaviour behaviour = target as MonoBehaviour;
			if (routine != null && behaviour != null)
			{
				behaviour.StartCoroutine(routine);
			}
		}

		#endregion

		#region Private methods

		private static MethodInfo Find(Type type, string message)
		{
			lock (cache)
			{
				MethodInfo found;
				if (cache.TryGetValue((type, message), out found))
				{
					return found;
				}

				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == message && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
						{
							found = m;
							break;
						}
					}
				}

				cache[(type, message)] = found;
				return found;
			}
		}

		#endregion
	}
}
