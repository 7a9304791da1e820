// Stand-in for the Unity engine: Image (a UI image; its sprite stored, nothing drawn).
namespace UnityEngine.UI
{
	/// <summary>A UI image.</summary>
	public class Image : Graphic
	{
		#region Fields

		[SerializeField]
		private Sprite m_Sprite;

		[SerializeField]
		private float m_FillAmount = 1f;

		#endregion

		#region Properties

		public Sprite sprite
		{
			get { return this.m_Sprite; }
			set { this.m_Sprite = value; }
		}

		public float fillAmount
		{
			get { return this.m_FillAmount; }
			set { this.m_FillAmount = Mathf.Clamp01(value); }
		}

		#endregion

		#region Public methods

		public void SetNativeSize()
		{
		}
		#endregion
	}
}
