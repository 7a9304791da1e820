/*
 * Night-time dialog that plays a night sound while it is shown and a day-start sound when it is
 * hidden, passing onComplete on to ShowInternal.
 */
using System;
using elbeRo;

namespace PetHotel.UI.Dialogs
{
	using UnityEngine;

	[AddComponentMenu("PetHotel/UI/Dialogs/UI: DayCycle Dialog")]
	public sealed class UIDayCycleDialog : AbstractDialog<UIDayCycleDialog>
	{
		[SerializeField]
		[HeaderAttribute("Audio")]
		[VerifyNotNull]
		private AudioObject nightAudio;

		[SerializeField]
		[VerifyNotNull]
		private AudioObject dayStartAudio;

		private AudioObjectComponent nightAudioInstance;
		
		/// <summary>
		/// Shows the dialog.
		/// </summary>
		public void Show(Action onComplete)
		{
			this.ShowInternal(onComplete: onComplete);

			// The handle is kept so that Hide can stop this sound.
			this.nightAudioInstance = AudioManager.Play(this.nightAudio);
		}
		
		/// <summary>
		/// Overrides <see cref="AbstractDialog.Hide"/>
		/// </summary>
		public override bool Hide(Action onComplete = null)
		{
			// This is a Unity object check. The handle is cleared so a second Hide does not stop
			// it again, though the day-start sound still plays on every call.
			if (this.nightAudioInstance)
			{
				this.nightAudioInstance.Stop();
				this.nightAudioInstance = null;
			}
			
			AudioManager.Play(this.dayStartAudio);
			
			return base.Hide(onComplete);
		}

		/// <summary>
		/// Overrides <see cref="AbstractDialog.PerformDefaultAction"/>
		/// </summary>
		protected override void PerformDefaultAction()
		{
		}
		
		/// <summary>
		/// Overrides <see cref="AbstractDialog.UpdateDataInternal"/>
		/// </summary>
		protected override void UpdateDataInternal()
		{
		}
	}
}
