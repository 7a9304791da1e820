// Stand-in for the Unity engine: CanvasGroup (alpha and input flags of a UI subtree; stored only).
namespace UnityEngine
{
	/// <summary>Alpha and input flags for a UI subtree. Properties, as tweens set "alpha" by reflection.</summary>
	public class CanvasGroup : Behaviour
	{
		#region Fields

		[SerializeField]
		private float m_Alpha = 1f;

		[SerializeField]
		private bool m_Interactable = true;

		#endregion

		#region Properties

		public float alpha
		{
			get { return this.m_Alpha; }
			set { this.m_Alpha = value; }
		}

		public bool interactable
		{
			get { return this.m_Interactable; }
			set { this.m_Interactable = value; }
		}

		#endregion
	}
}
