/*
 * Plays a pooled satisfaction popup: it spawns an effect, rises 100 units, fades its CanvasGroup
 * out over the last quarter second and then returns itself to the pool.
 */
using elbeRo;
using elbeRo.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Shared
{
	[AddComponentMenu("PetHotel/UI/Shared/UI: Satisfaction Message")]
	public sealed class UISatisfactionMessage : CachedMonoBehaviour
	{
		#region Fields (5)

		private CanvasGroup cachedCanvasGroup;

		[VerifyNotNull, SerializeField]
		private Image image;

		[SerializeField, VerifyNotNull]
		private Text messageText;

		[VerifyNotNull, SerializeField]
		private GameObject effect;

		[VerifyNotNull, SerializeField]
		private AudioObject defaultSound;

		#endregion Fields

		#region Methods (3)

		// Public methods (1)

		public void DropOut(Sprite sprite, string text)
		{
			// The effect appears at the popup's current position, so callers place the popup
			// before calling DropOut.
			GameObjectPool.Instantiate(this.effect, this.cachedTransform.parent, this.cachedTransform.position);

			this.image.gameObject.SetActive(sprite != null);
			this.image.ApplySprite(sprite, true, false);
			messageText.text = text;


			this.cachedRectTransform.to(1f, new GoTweenConfig().anchoredPosition(this.cachedTransform.up * 100, true).setEaseType(GoEaseType.QuadIn));

			// Alpha drops to 0 between 0.75 and 1 second; completion hands the object back to the
			// pool.
			this.cachedCanvasGroup.to(0.25f, new GoTweenConfig().floatProp("alpha", 0, false)
																				  .setDelay(0.75f)
																				  .onComplete((t) =>
			                                                                          GameObjectPool.ReturnToPool(this.cachedGameObject)));

			AudioManager.Play(this.defaultSound);
		}

		// Protected methods (1)

		protected override void Awake()
		{
			base.Awake();
			// DropOut and OnReturnedToPool need a CanvasGroup on this same object.
			this.cachedCanvasGroup = this.GetComponent<CanvasGroup>();
		}

		// Event handlers (1)

		private void OnReturnedToPool()
		{
			// Only alpha is reset, not position; ShowSatisfactionMessage sets the position before
			// each DropOut.
			Go.killAllTweensWithTarget(this.cachedTransform);
			Go.killAllTweensWithTarget(this.cachedCanvasGroup);

			this.cachedCanvasGroup.alpha = 1f;
		}

		#endregion Methods
	}
}
