using System;
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;
using UnityEngine;

namespace PetHotel.UI.Dialogs
{
	/// <summary>
	/// Base of the game's dialogs. A dialog is a scene singleton that stays inactive while hidden,
	/// fades in and out through its CanvasGroup and is registered with the MenuManager from the
	/// start of its show until its hide has finished, so menus leave the back key to it. The close
	/// button and the back key (for the topmost dialog) run <see cref="PerformDefaultAction"/>,
	/// which hides the dialog unless a dialog gives closing another meaning.
	/// </summary>
	public abstract class AbstractDialog<T> : MonoBehaviourSingleton<T> where T : AbstractDialog<T>
	{
		#region Serialized Fields
		/// <summary>Optional. A click runs <see cref="PerformDefaultAction"/>.</summary>
		[SerializeField]
		private GameObject closeButton;

		/// <summary>Seconds the fade in and the fade out take each.</summary>
		[SerializeField]
		private float transitionTime = 0.25f;
		#endregion

		#region Fields
		private CanvasGroup cachedCanvasGroup;

		/// <summary>The running fade, or null once it has finished.</summary>
		private AbstractGoTween transition;

		/// <summary>True from the start of <see cref="ShowInternal"/> until the hide has finished.</summary>
		private bool isShown;

		private bool isInteractable;

		/// <summary>The onComplete callbacks of <see cref="ShowInternal"/> still waiting for the fade in.</summary>
		private Action onShown;

		/// <summary>The onComplete callback of <see cref="Hide"/>, run when the fade out has finished.</summary>
		private Action onHidden;

		/// <summary>The onHide callback of the last <see cref="ShowInternal"/>, run after <see cref="onHidden"/>.</summary>
		private Action onHide;
		#endregion

		#region Properties
		/// <summary>True from the start of <see cref="Hide"/> until the dialog is hidden.</summary>
		protected bool IsHiding { get; private set; }
		#endregion

		#region MonoBehaviourSingleton
		/// <summary>Overrides <see cref="MonoBehaviourSingleton{T}.OnAwake"/></summary>
		protected override void OnAwake()
		{
			base.OnAwake();

			this.cachedCanvasGroup = this.GetComponent<CanvasGroup>();
			if (!this.cachedCanvasGroup)
			{
				this.cachedCanvasGroup = this.cachedGameObject.AddComponent<CanvasGroup>();
			}

			if (this.closeButton)
			{
				UGUIEventListener.Get(this.closeButton).onPointerClick += this.HandleCloseButtonClickEvent;
			}

			// A dialog placed active in the scene (so that its singleton registers) hides here; one
			// that wakes up because ShowInternal activated it stays on.
			if (!this.isShown)
			{
				this.cachedGameObject.SetActive(false);
			}
		}

		/// <summary>The back key goes to the topmost dialog only, and only while it takes input.</summary>
		private void Update()
		{
			if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && this.isShown && !this.IsHiding && this.isInteractable && this.IsTopmost())
			{
				this.HandleEscapeEvent();
			}
		}
		#endregion

		#region Interface
		/// <summary>
		/// Hides the dialog: input is blocked, the dialog fades out and is deactivated, then
		/// onComplete runs, then the onHide given to <see cref="ShowInternal"/>. A fade in still
		/// running counts as finished and its callback runs first.
		/// </summary>
		/// <returns>false if the dialog is not shown or is already hiding.</returns>
		public virtual bool Hide(Action onComplete = null)
		{
			if (!this.isShown || this.IsHiding)
			{
				return false;
			}

			this.IsHiding = true;
			this.SetInteractable(false);
			this.KillTransition();
			this.onHidden = onComplete;

			var shown = this.onShown;
			this.onShown = null;
			if (shown != null)
			{
				shown();
			}

			this.transition = Go.to(this.cachedCanvasGroup, this.transitionTime, new GoTweenConfig().floatProp("alpha", 0f, false).onComplete((t) => this.FinishHide()));

			return true;
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Shows the dialog: it is activated, drawn above its siblings, registered as active dialog
		/// and filled through <see cref="UpdateDataInternal"/> (callers set the fields it reads
		/// first). Input is enabled once the fade in has finished, then onComplete runs. onHide is
		/// kept and runs after the dialog has finished hiding. Showing a shown dialog again
		/// refreshes it and replaces onHide; a hide still running is finished first.
		/// </summary>
		protected void ShowInternal(Action onHide = null, Action onComplete = null)
		{
			if (this.IsHiding)
			{
				this.FinishHide();
			}

			var wasShown = this.isShown;
			this.isShown = true;
			this.onHide = onHide;

			this.cachedGameObject.SetActive(true);
			this.cachedTransform.SetAsLastSibling();
			MenuManager.Instance.SetDialogActive(this, true);

			if (!wasShown)
			{
				this.SetInteractable(false);
				this.cachedCanvasGroup.alpha = 0f;
				this.transition = Go.to(this.cachedCanvasGroup, this.transitionTime, new GoTweenConfig().floatProp("alpha", 1f, false).onComplete((t) => this.FinishShow()));
			}

			// Filled after activation, so lookups of active children (pooled rows, labels) work.
			this.UpdateDataInternal();

			this.onShown += onComplete;
			if (this.transition == null)
			{
				this.FinishShow();
			}
		}

		/// <summary>
		/// Runs <see cref="UpdateDataInternal"/> again while the dialog is shown; ignored while it
		/// is hidden, since the fields it reads belong to the last show.
		/// </summary>
		protected void UpdateData()
		{
			if (this.isShown)
			{
				this.UpdateDataInternal();
			}
		}

		/// <summary>Fills the dialog from the fields its Show method set.</summary>
		protected abstract void UpdateDataInternal();

		/// <summary>
		/// Runs for the close button and, through <see cref="HandleEscapeEvent"/>, the back key.
		/// Hides the dialog.
		/// </summary>
		protected virtual void PerformDefaultAction()
		{
			this.Hide();
		}

		/// <summary>Runs when the back key is pressed while this is the topmost dialog and takes input.</summary>
		protected virtual void HandleEscapeEvent()
		{
			this.PerformDefaultAction();
		}

		/// <summary>
		/// Same as the menus' SetInteractable: the CanvasGroup and every click listener below the
		/// dialog, inactive ones included. The back key is ignored while input is off.
		/// </summary>
		protected void SetInteractable(bool interactable)
		{
			this.isInteractable = interactable;

			if (this.cachedCanvasGroup)
			{
				this.cachedCanvasGroup.interactable = interactable;
			}

			var listeners = this.GetComponentsInChildren<UGUIEventListener>(true);
			for (var i = 0; i < listeners.Length; i++)
			{
				listeners[i].Interactable = interactable;
			}
		}
		#endregion

		#region Private Helper
		private void FinishShow()
		{
			this.transition = null;
			this.SetInteractable(true);

			var shown = this.onShown;
			this.onShown = null;
			if (shown != null)
			{
				shown();
			}
		}

		/// <summary>
		/// Every state change happens before the callbacks, so a callback may show this dialog
		/// again.
		/// </summary>
		private void FinishHide()
		{
			this.KillTransition();
			this.isShown = false;
			this.IsHiding = false;
			this.cachedGameObject.SetActive(false);
			MenuManager.Instance.SetDialogActive(this, false);

			var hidden = this.onHidden;
			var hide = this.onHide;
			this.onHidden = null;
			this.onHide = null;

			if (hidden != null)
			{
				hidden();
			}

			if (hide != null)
			{
				hide();
			}
		}

		private void KillTransition()
		{
			if (this.transition != null)
			{
				this.transition.destroy();
				this.transition = null;
			}
		}

		/// <summary>
		/// Shown dialogs are moved behind their last sibling, so an active later sibling is drawn
		/// above this dialog.
		/// </summary>
		private bool IsTopmost()
		{
			var parent = this.cachedTransform.parent;
			if (!parent)
			{
				return true;
			}

			for (var i = this.cachedTransform.GetSiblingIndex() + 1; i < parent.childCount; i++)
			{
				if (parent.GetChild(i).gameObject.activeSelf)
				{
					return false;
				}
			}

			return true;
		}
		#endregion

		#region Event Handling
		private void HandleCloseButtonClickEvent(GameObject button)
		{
			this.PerformDefaultAction();
		}
		#endregion
	}
}
