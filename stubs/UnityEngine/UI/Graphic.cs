// Stand-in for the Unity engine: Graphic (base of UI images and texts; colour stored, nothing drawn).
namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	/// <summary>A drawable UI element. Properties, as tweens set "color" by reflection.</summary>
	public abstract class Graphic : UIBehaviour
	{
		#region Fields

		[SerializeField]
		private Color m_Color = Color.white;

		#endregion

		#region Properties

		public Color color
		{
			get { return this.m_Color; }
			set { this.m_Color = value; }
		}

		public RectTransform rectTransform
		{
			get { return this.transform as RectTransform; }
		}

		#endregion
	}
}
