// Stand-in for the Unity engine: Renderer (its materials; nothing is drawn).
namespace UnityEngine
{
	/// <summary>Draws a mesh; here it only holds its materials.</summary>
	public class Renderer : Component
	{
		#region Fields

		[SerializeField]
		private Material[] m_Materials;

		#endregion

		#region Properties

		public Material[] materials
		{
			get { return this.m_Materials; }
			set { this.m_Materials = value; }
		}

		#endregion
	}
}
