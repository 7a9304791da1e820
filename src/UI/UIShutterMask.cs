using System;
using UnityEngine;

namespace PetHotel.UI
{
	/// <summary>
	/// Full-screen shutter drawn above menus and dialogs. It closes over the screen so menus can be
	/// swapped unseen, and while it is active it takes every pointer event.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/UI: Shutter Mask")]
	public sealed class UIShutterMask : MonoBehaviourSingleton<UIShutterMask>
	{
		#region Fields
		/// <summary>Seconds the shutter takes to close and to open.</summary>
		[SerializeField]
		private float transitionTime = 0.3f;

		private CanvasGroup cachedCanvasGroup;

		/// <summary>The running open or close animation, or null.</summary>
		private AbstractGoTween transition;

		/// <summary>False from Show until Hide, also while it is covering or opening.</summary>
		private bool isOpen = true;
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

			// Placed active in the scene so that the singleton registers; it stays off until shown.
			if (this.isOpen)
			{
				this.cachedGameObject.SetActive(false);
			}
		}
		#endregion

		#region Interface
		/// <summary>
		/// Closes the shutter over the screen. onStart runs as it starts to close, onCovered once
		/// the screen is fully covered; without animation both run at once.
		/// </summary>
		public void Show(Action onStart, Action onCovered, bool animated)
		{
			this.isOpen = false;
			this.KillTransition();

			this.cachedGameObject.SetActive(true);
			this.cachedTransform.SetAsLastSibling();

			if (onStart != null)
			{
				onStart();
			}

			if (animated)
			{
				this.transition = Go.to(this.cachedCanvasGroup, this.transitionTime, new GoTweenConfig().floatProp("alpha", 1f, false).onComplete((t) =>
				{
					this.transition = null;

					if (onCovered != null)
					{
						onCovered();
					}
				}));
			}
			else
			{
				this.cachedCanvasGroup.alpha = 1f;

				if (onCovered != null)
				{
					onCovered();
				}
			}
		}

		/// <summary>Opens the shutter again and stops taking input once it is open.</summary>
		public void Hide()
		{
			this.isOpen = true;
			this.KillTransition();

			this.transition = Go.to(this.cachedCanvasGroup, this.transitionTime, new GoTweenConfig().floatProp("alpha", 0f, false).onComplete((t) =>
			{
				this.transition = null;
				this.cachedGameObject.SetActive(false);
			}));
		}
		#endregion

		#region Private Helper
		private void KillTransition()
		{
			if (this.transition != null)
			{
				this.transition.destroy();
				this.transition = null;
			}
		}
		#endregion
	}
}
