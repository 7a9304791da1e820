/*
 * Holds the message prefabs and offers static helpers that spawn pooled collect and satisfaction
 * messages under this canvas and start their animations. GetTargetPosition picks where a collected
 * item should fly.
 */
using elbeRo;
using elbeRo.Extensions;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Items;
using PetHotel.UI.Menus;
using PetHotel.UI.Menus.HUD;
using PetHotel.UI.Menus.MinigameEnclosure;
using PetHotel.UI.Shared;
using System;
using System.Collections;
using UnityEngine;

namespace PetHotel.UI
{
	/// <summary>
	/// Handles several texts in the hud
	/// </summary>
	[AddComponentMenu("PetHotel/UI/UI: Canvas")]
	public sealed class UICanvas : MonoBehaviourSingleton<UICanvas>
	{
		#region Fields (2)
		[VerifyNotNull, SerializeField]
		private GameObject collectMessagePrefab;

		[SerializeField, VerifyNotNull]
		private GameObject satisfactionPrefab;

		#endregion Fields

		#region Methods (5)

		// Public methods (4)

		public static Vector3 GetTargetPosition(ItemSettings item)
		{
			// Checks run in order and the first match wins: coins go to the HUD coin display, food
			// and treats to the enclosure menu's images, anything else to the canvas's top-left
			// viewport corner.
			if (item.GetComponent<CoinComponent>())
			{
				return AbstractMenuSingleton<UIHUDMenu>.Instance.CoinsDisplay.transform.position;
			}
			else if (item.GetComponent<FoodComponent>())
			{
				return AbstractMenuSingleton<UIMinigameEnclosure>.Instance.FoodImage.transform.position;
			}
			else if (item.GetComponent<TreatComponent>())
			{
				return AbstractMenuSingleton<UIMinigameEnclosure>.Instance.TreatImage.transform.position;
			}
			return MonoBehaviourSingleton<UICanvas>.Instance.cachedRectTransform.ViewportPointToWorldPoint(new Vector2(0, 1));
		}

		public static void ShowItemCollectMessage(Sprite sprite, string text, AudioObject sound, AudioObject endSound, Vector3 from, Vector3 to, Action onCompleted = null)
		{
			GameObject go = GameObjectPool.Instantiate(MonoBehaviourSingleton<UICanvas>.Instance.collectMessagePrefab, MonoBehaviourSingleton<UICanvas>.Instance.cachedTransform, from, null, MonoBehaviourSingleton<UICanvas>.Instance.collectMessagePrefab.transform.localScale);
			// Activation is explicit because OnAwake disables the collect prefab, so copies can
			// arrive inactive.
			go.SetActive(true);
			UIItemCollectMessage msg = go.GetComponent<UIItemCollectMessage>();
			msg.DropOut(sprite, text, from, to, sound, endSound, onCompleted);
		}

		public static IEnumerator ShowItemsCollectMessage(Sprite sprite, int count, AudioObject sound, AudioObject endSound, Vector3 from, Vector3 to, float interval = 0.25f, Action onUpdate = null, Action onCompleted = null)
		{
			// The count is damped by a 2/3 power and rounded up: 1 gives 1 message, 10 gives 5,
			// 100 gives 22, and 0 gives none.
			int numItems = Mathf.CeilToInt(Mathf.Pow(count, 2f / 3));
			for (int i = 0; i < numItems; i++)
			{
				// Each message gets null text, and onUpdate runs once per finished message.
				UICanvas.ShowItemCollectMessage(sprite, null, sound, endSound, from, to, () =>
				{
					if (onUpdate != null)
					{
						onUpdate();
					}
				});

				yield return new WaitForSeconds(interval);
			}

			// onCompleted runs after the last interval wait, not when the last animation ends;
			// callers must run this method as a coroutine.
			if (onCompleted != null)
			{
				onCompleted();
			}
		}

		public static void ShowSatisfactionMessage(Sprite sprite, string text, Vector3 position)
		{
			GameObject go = GameObjectPool.Instantiate(MonoBehaviourSingleton<UICanvas>.Instance.satisfactionPrefab, MonoBehaviourSingleton<UICanvas>.Instance.cachedTransform, position, null, MonoBehaviourSingleton<UICanvas>.Instance.satisfactionPrefab.transform.localScale);
			go.SetActive(true);
			UISatisfactionMessage msg = go.GetComponent<UISatisfactionMessage>();
			// The position is set again before DropOut, which spawns its effect where the message
			// stands.
			msg.cachedTransform.position = position;
			msg.DropOut(sprite, text);
		}

		// Protected methods (1)

		protected override void OnAwake()
		{
			base.OnAwake();
			// Keeps the prefab inactive; ShowItemCollectMessage activates each copy.
			this.collectMessagePrefab.SetActive(false);
		}

		#endregion Methods
	}
}
