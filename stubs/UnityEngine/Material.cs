// Stand-in for the Unity engine: Material (holds its main texture; nothing is drawn).
namespace UnityEngine
{
	/// <summary>A material; only the main texture is kept.</summary>
	public class Material : Object
	{
		#region Properties

		public Texture mainTexture { get; set; }

		#endregion
	}
}
