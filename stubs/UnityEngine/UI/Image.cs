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
