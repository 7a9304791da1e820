// Stand-in for the Unity engine: AndroidJavaObject (Java calls are logged, never made).
namespace UnityEngine
{
	/// <summary>A Java object; each call is logged through Debug.Log and answers a default (or another stand-in object).</summary>
	public class AndroidJavaObject
	{
		#region Fields

		private readonly string javaName;

		#endregion

		#region Constructors

		internal AndroidJavaObject(string javaName)
		{
			this.javaName = javaName;
		}

		#endregion

		#region Public methods

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("AndroidJava: " + this.javaName + ".GetStatic(" + fieldName + ")");
			return Answer<T>(this.javaName + "." + fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJava: " + this.javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
			return Answer<T>(this.javaName + "." + methodName + "()");
		}

		#endregion

		#region Private methods

		private static T Answer<T>(string name)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
		}

		#endregion
	}
}
