using System;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// A hint shown over the game, for example why the day cannot end yet. Its onClosed callback
	/// runs once the message has closed, however it was closed.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: Tutorial Message")]
	public sealed class UITutorialMessage : AbstractDialog<UITutorialMessage>
	{
		#region Serialized Fields & Properties
		[Header("Text")]
		[SerializeField, VerifyNotNull]
		private Text messageText;

		/// <summary>Full-screen shade behind the message.</summary>
		[Header("Background")]
		[SerializeField, VerifyNotNull]
		private GameObject background;
		#endregion

		#region Fields
		private string currentText;
		private bool closeOnTap;
		private bool showBackground;

		/// <summary>Counts the shows, so a timer started for an earlier message does not close a later one.</summary>
		private int showCount;
		#endregion

		#region Interface
		/// <summary>Shows a message.</summary>
		/// <param name="text">The text, already localized.</param>
		/// <param name="waitForInput">true keeps the message until it is closed; false closes it
		/// duration seconds after it is fully shown.</param>
		/// <param name="duration">Seconds the message stays when it does not wait for input.</param>
		/// <param name="closeOnTap">Whether the close button and the back key close it.</param>
		/// <param name="showBackground">Whether the shade behind the message is shown.</param>
		/// <param name="onClosed">Runs once the message has closed.</param>
		public void Show(string text, bool waitForInput, float duration, bool closeOnTap, bool showBackground, Action onClosed)
		{
			this.currentText = text;
			this.closeOnTap = closeOnTap;
			this.showBackground = showBackground;

			var showId = ++this.showCount;
			this.ShowInternal(onHide: onClosed, onComplete: () =>
			{
				if (!waitForInput)
				{
					Coroutine.WaitForSeconds(duration, () =>
					{
						if (showId == this.showCount)
						{
							this.Hide();
						}
					});
				}
			});
		}
		#endregion

		#region AbstractDialog
		/// <summary>Overrides <see cref="AbstractDialog.UpdateDataInternal"/></summary>
		protected override void UpdateDataInternal()
		{
			this.messageText.text = this.currentText;
			this.background.SetActive(this.showBackground);
		}

		/// <summary>Overrides <see cref="AbstractDialog.PerformDefaultAction"/></summary>
		protected override void PerformDefaultAction()
		{
			// A message that must not be tapped away waits for its timer or a Hide call.
			if (this.closeOnTap)
			{
				base.PerformDefaultAction();
			}
		}
		#endregion
	}
}
