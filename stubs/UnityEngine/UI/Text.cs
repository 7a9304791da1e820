// Stand-in for the Unity engine: Text (a UI label; its text stored, nothing drawn).
namespace UnityEngine.UI
{
	/// <summary>A UI label.</summary>
	public class Text : Graphic
	{
		#region Fields

		[SerializeField]
		private string m_Text = string.Empty;

		#endregion

		#region Properties

		public string text
		{
			get { return this.m_Text; }
			set { this.m_Text = value; }
		}

		#endregion
	}
}
