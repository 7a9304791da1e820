using UnityEngine;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// Options dialog, opened from the main menu. It shows no player data; it closes through the
	/// base close button or the back key.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: Options Dialog")]
	public sealed class UIOptionsDialog : AbstractDialog<UIOptionsDialog>
	{
		/// <summary>Shows the dialog.</summary>
		public void Show()
		{
			this.ShowInternal();
		}

		/// <summary>Overrides <see cref="AbstractDialog.UpdateDataInternal"/></summary>
		protected override void UpdateDataInternal()
		{
		}
	}
}
