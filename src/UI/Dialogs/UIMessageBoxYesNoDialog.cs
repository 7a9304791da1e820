/*
 * Yes/No message box. Show stores the localization ids, the button set and optional callbacks,
 * then calls ShowInternal, and UpdateDataInternal turns these into texts and button visibility.
 * Either button runs its callback and then hides the dialog. The default action picks decline,
 * accept or the base behaviour according to the button flags.
 */
using System;
using elbeRo;
using elbeRo.UI.UGUI;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: MessageBox YesNo Dialog")]
	public class UIMessageBoxYesNoDialog : AbstractDialog<UIMessageBoxYesNoDialog>
	{
		[HeaderAttribute("Dynamic Data")]
		[VerifyNotNull]
		[SerializeField]
		private Text messageText;

		[VerifyNotNull]
		[SerializeField]
		private Text headlineText;
		
		[SerializeField]
		[HeaderAttribute("Buttons")]
		[VerifyNotNull]
		private GameObject acceptButton;

		[SerializeField]
		[VerifyNotNull]
		private GameObject declineButton;

		/// <summary>
		/// State from the latest Show; a new Show overwrites all of it, including the callbacks.
		/// </summary>
		private string currentLocaId;
		private string currentHeadlineLocaId;
		private MessageBoxButtons currentButtons;
		private Action currentAccept;
		private Action currentDecline;

		/// <summary>
		/// Overrides <see cref="AbstractDialog.OnAwake"/>
		/// </summary>
		protected override void OnAwake()
		{
			base.OnAwake();
			
			// Subscribed once at wake-up; each Show only changes which callbacks run.
			UGUIEventListener.Get(this.acceptButton).onPointerClick += this.HandleAcceptButtonClickEvent;
			UGUIEventListener.Get(this.declineButton).onPointerClick += this.HandleDeclineButtonClickEvent;
		}

		public void Show(string headlineLocaId, string locaId, MessageBoxButtons buttons = MessageBoxButtons.Yes, 
			Action accept = null, Action decline = null)
		{
			this.currentLocaId = locaId;
			this.currentHeadlineLocaId = headlineLocaId;
			this.currentDecline = decline;
			this.currentAccept = accept;
			this.currentButtons = buttons;
			
			this.ShowInternal();
		}

		/// <summary>
		/// Overrides <see cref="AbstractDialog.UpdateDataInternal"/>
		/// </summary>
		protected override void UpdateDataInternal()
		{
			// A null or empty id clears the text instead of looking up a key.
			this.messageText.text = String.IsNullOrEmpty(this.currentLocaId) ? null : Localizer.Get(this.currentLocaId);
			this.headlineText.text = String.IsNullOrEmpty(this.currentHeadlineLocaId) ? null : Localizer.Get(this.currentHeadlineLocaId);
			// Each button is shown only if its flag bit is set in currentButtons.
			this.acceptButton.SetActive((this.currentButtons & MessageBoxButtons.Yes) != 0);
			this.declineButton.SetActive((this.currentButtons & MessageBoxButtons.No) != 0);
		}

		/// <summary>
		/// Overrides <see cref="AbstractDialog.PerformDefaultAction"/>
		/// </summary>
		protected override void PerformDefaultAction()
		{
			// Decline wins when it is present: Yes|No (value 3) declines, Yes alone (1) accepts,
			// and 0 falls through to the base action.
			if ((this.currentButtons & MessageBoxButtons.No) != 0)
			{
				this.HandleDeclineButtonClickEvent(this.declineButton);
			}
			else if((this.currentButtons & MessageBoxButtons.Yes) != 0)
			{
				this.HandleAcceptButtonClickEvent(this.acceptButton);
			}
			else
			{
				base.PerformDefaultAction();
			}
		}

		/// <summary>
		/// These are bit flags, so Yes and No can be combined.
		/// </summary>
		[Flags]
		public enum MessageBoxButtons {
			Yes			= 1<<0,
			No			= 1<<1
		}

		/// <summary>
		/// Callback for <see cref="UGUIEventListener.onPointerClick"/>
		/// </summary>
		/// <param name="go"></param>
		private void HandleAcceptButtonClickEvent(GameObject go)
		{
			// The callback runs before Hide, and a null callback just hides the dialog.
			if(this.currentAccept != null) this.currentAccept();
			
			this.Hide();
		}

		/// <summary>
		/// Callback for <see cref="UGUIEventListener.onPointerClick"/>
		/// </summary>
		/// <param name="go"></param>
		private void HandleDeclineButtonClickEvent(GameObject go)
		{
			// Same order as accept: the callback runs first, then Hide.
			if (this.currentDecline != null) this.currentDecline();
			
			this.Hide();
		}
	}
}
