// Stand-in for the Unity engine: Image (a UI image; its sprite stored, nothing drawn).
namespace UnityEngine.UI
{
	/// <summary>
	/// A UI image.
	/// </summary>
	public class Image : Graphic
	{
		#region Fields

		/// <summary>
		/// The sprite.
		/// </summary>
		[SerializeField]
		private Sprite m_Sprite;

		/// <summary>
		/// The filled share of the image (0 to 1).
		/// </summary>
		[SerializeField]
		private float m_FillAmount = 1f;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the sprite.
		/// </summary>
		public Sprite sprite
		{
			get { return this.m_Sprite; }
			set { this.m_Sprite = value; }
		}

		/// <summary>
		/// Gets or sets the filled share of the image, clamped to 0..1.
		/// </summary>
		public float fillAmount
		{
			get { return this.m_FillAmount; }
			set { this.m_FillAmount = Mathf.Clamp01(value); }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Sizes the image to its sprite (no effect: sprites have no size here).
		/// </summary>
		public void SetNativeSize()
		{
		}
		#endregion
	}
}
