/*
 * Plays a pooled "collected" animation: the image flies from a start to an end point along a
 * sideways-bent spline while the text rises, both fade out over the last quarter of the path time,
 * and the object then returns itself to the pool. Awake records the image and text start positions
 * that OnReturnedToPool restores for reuse.
 */
using elbeRo;
using elbeRo.Extensions;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Shared
{
	[AddComponentMenu("PetHotel/UI/Shared/UI: Item Collect Message")]
	public sealed class UIItemCollectMessage : CachedMonoBehaviour
	{
		#region Fields (9)


		/// <summary>
		/// Range for the random sideways offset of the path's middle point; the default lies
		/// between -1 and 0.
		/// </summary>
		[SerializeField]
		private MinMaxFloat curve = new MinMaxFloat(-1, 0);

		[VerifyNotNull, SerializeField]
		private Image image;
		[SerializeField]
		private float messageUpMovement = 100;
		[VerifyNotNull, SerializeField]
		private Text messageText;
		[SerializeField]
		private float pathTime = 1;
		[SerializeField]
		private GoEaseType pathEaseType = GoEaseType.QuadIn;
		[VerifyNotNull, SerializeField]
		private GameObject effect;
		private Vector3 initialImagePosition;
		private Vector3 initialLabelPosition;

		#endregion Fields

		#region Methods (3)

		// Public methods (1)

		public void DropOut(Sprite sprite, string text, Vector3 from, Vector3 to, AudioObject collectSound = null, AudioObject endSound = null, Action onCompleted = null)
		{
			GameObjectPool.Instantiate(this.effect, this.cachedTransform.parent, from);

			this.image.ApplySprite(sprite, true, false);

			this.image.gameObject.SetActive(sprite != null);

			this.messageText.text = text;

			this.cachedTransform.position = from;

			Vector3 movDir = (to - from).normalized;
			// Crossing with forward gives the in-plane perpendicular of the flight direction; if
			// from equals to, both vectors are zero and the middle point sits at the centre.
			Vector3 perpMovDir = Vector3.Cross(movDir, Vector3.forward).normalized;

			Vector3 center = (from + to) * 0.5f;

			// Five points: from and to twice each, with the midpoint pushed sideways by a random
			// amount from curve.
			Vector3[] path = new Vector3[] { from, from, center + perpMovDir * this.curve.RandomRange(), to, to };

			GoSpline spline = new GoSpline(path);

			Go.to(this.image.transform, this.pathTime, new GoTweenConfig().positionPath(spline, false, GoLookAtType.None).setEaseType(pathEaseType) as GoTweenConfig);

			// The fade starts at 75% of pathTime and fills the final 25%; with pathTime 1 it runs
			// from 0.75 to 1 second.
			Go.to(this.image, this.pathTime * 0.25f, new GoTweenConfig().colorProp("color", new Color(this.image.color.r, this.image.color.g, this.image.color.b, 0f)).setDelay(this.pathTime * 0.75f) as GoTweenConfig);

			// The rise lasts a fixed second after a quarter of pathTime, so with pathTime 1 it
			// would run until 1.25 seconds, while the text fade below ends the animation at 1
			// second.
			Go.to(this.messageText.rectTransform, 1f, new GoTweenConfig().setDelay(this.pathTime * 0.25f).anchoredPosition(this.cachedTransform.up * this.messageUpMovement, true));
			Go.to(this.messageText, this.pathTime * 0.25f, new GoTweenConfig().setDelay(this.pathTime * 0.75f).colorProp("color", new Color(this.messageText.color.r, this.messageText.color.g, this.messageText.color.b, 0f)).onComplete((t) =>
			{
				// End sound, then the caller's callback, then the return to the pool.
				if (endSound)
				{
					AudioManager.Play(endSound);
				}

				if (onCompleted != null)
				{
					onCompleted();
				}

				GameObjectPool.ReturnToPool(this.cachedGameObject);
			}));


			if (collectSound)
			{
				AudioManager.Play(collectSound);
			}
		}

		// Protected methods (1)

		protected override void Awake()
		{
			base.Awake();

			this.initialImagePosition = this.image.transform.localPosition;
			this.initialLabelPosition = this.messageText.transform.localPosition;
		}

		// Event handlers (1)

		private void OnReturnedToPool()
		{
			// Kills tweens still running on image and text and restores the Awake positions and
			// full alpha, so a reused instance starts from its initial look.
			Go.killAllTweensWithTarget(this.image.transform);
			Go.killAllTweensWithTarget(this.image);


			this.image.transform.localPosition = this.initialImagePosition;
			this.image.color = new Color(this.image.color.r, this.image.color.g, this.image.color.b, 1f);

			Go.killAllTweensWithTarget(this.messageText.transform);
			Go.killAllTweensWithTarget(this.messageText);

			this.messageText.transform.localPosition = this.initialLabelPosition;
			this.messageText.color = new Color(this.messageText.color.r, this.messageText.color.g, this.messageText.color.b, 1f);
		}

		#endregion Methods
	}
}
