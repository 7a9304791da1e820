// Stand-in for the Unity engine: Collider (its enabled flag; no physics).
namespace UnityEngine
{
	/// <summary>A collider; only its enabled flag is kept.</summary>
	public class Collider : Component
	{
		#region Fields

		[SerializeField]
		private bool m_Enabled = true;

		#endregion

		#region Properties

		public bool enabled
		{
			get { return this.m_Enabled; }
			set { this.m_Enabled = value; }
		}

		#endregion
	}
}
