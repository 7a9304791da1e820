// Stand-in for the Unity engine: AndroidJavaClass (Java calls are logged, never made).
namespace UnityEngine
{
	/// <summary>
	/// A Java class, for static fields and methods; calls are logged.
	/// </summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>
		/// Creates the class reference (logged).
		/// </summary>
		/// <param name="className">The Java class.</param>
		public AndroidJavaClass(string className) : base(className)
		{
			Debug.Log("AndroidJava: class " + className);
		}
	}
}
