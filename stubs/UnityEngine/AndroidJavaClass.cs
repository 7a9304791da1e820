// Stand-in for the Unity engine: AndroidJavaClass (Java calls are logged, never made).
namespace UnityEngine
{
	/// <summary>A Java class, for static fields and methods; calls are logged.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
			Debug.Log("AndroidJava: class " + className);
		}
	}
}
