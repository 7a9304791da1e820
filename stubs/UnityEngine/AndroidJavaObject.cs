// Stand-in for the Unity engine: AndroidJavaObject (Java calls are logged, never made).
namespace UnityEngine
{
	/// <summary>
	/// A Java object; each call is logged through Debug.Log and answers a default (or another stand-in object).
	/// </summary>
	public class AndroidJavaObject
	{
		#region Fields

		/// <summary>
		/// The Java class or object this stands for.
		/// </summary>
		private readonly string javaName;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a stand-in for a Java class or object.
		/// </summary>
		/// <param name="javaName">The Java name.</param>
		internal AndroidJavaObject(string javaName)
		{
			this.javaName = javaName;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Reads a static field (logged); an object type gets a stand-in object, other types their default.
		/// </summary>
		/// <typeparam name="T">The field type.</typeparam>
		/// <param name="fieldName">The field.</param>
		/// <returns>The value.</returns>
		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("AndroidJava: " + this.javaName + ".GetStatic(" + fieldName + ")");
			return Answer<T>(this.javaName + "." + fieldName);
		}

		/// <summary>
		/// Calls a method (logged); an object type gets a stand-in object, other types their default.
		/// </summary>
		/// <typeparam name="T">The return type.</typeparam>
		/// <param name="methodName">The method.</param>
		/// <param name="args">The arguments.</param>
		/// <returns>The value.</returns>
		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJava: " + this.javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
			return Answer<T>(this.javaName + "." + methodName + "()");
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The answer to a call: a stand-in object for object types, else the default.
		/// </summary>
		/// <typeparam name="T">The type.</typeparam>
		/// <param name="name">The name of the answered value.</param>
		/// <returns>The answer.</returns>
		private static T Answer<T>(string name)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
		}

		#endregion
	}
}
