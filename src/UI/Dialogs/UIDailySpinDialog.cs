/*
 * Builds the prize list for a daily wheel spin and reacts when the wheel stops. Show draws items
 * from each configured reward setup, shuffles them and opens the dialog, and UpdateDataInternal
 * hands that list to the wheel along with the radius and colors. When the wheel reports a finished
 * spin, the handler counts quest progress, plays the success effect and sound, hides this dialog
 * and opens the reward dialog with the item the wheel landed on. The items list is shared state
 * that is rebuilt on every Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elbeRo;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.Quests;
using PetHotel.GameLogic.Quests.Goals;
using UnityEngine;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: DailySpin Dialog")]
	public sealed class UIDailySpinDialog : AbstractDialog<UIDailySpinDialog>
	{
		/// <summary>
		/// Reward setup.
		/// </summary>
		[System.Serializable]
		public class RewardSetup
		{
			/// <summary>
			/// Number of collectibles
			/// </summary>
			[SerializeField]
			public int count = 1;

			/// <summary>
			/// Collectibles
			/// </summary>
			[SerializeField]
			[VerifyContiguous]
			public List<WeightedRandomItemSettings> collectibles = new List<WeightedRandomItemSettings>();
		}
		
		/// <summary>
		/// Each setup contributes count draws from its own weighted list of collectibles.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		[VerifyNotNullOrEmpty]
		[VerifyContiguous]
		private RewardSetup[] rewards;

		[SerializeField]
		[VerifyNotNull]
		private UISpinningWheel wheel;
		
		[SerializeField]
		[VerifyNotNull]
		private GameObject successEffect;
		
		[SerializeField]
		[VerifyNotNull]
		private AudioObject successAudio;
		
		[SerializeField]
		private Color32[] colors;
		
		[SerializeField]
		private float radius = 10;

		private List<ItemSettings> items = new List<ItemSettings>();
		
		/// <summary>
		/// Overrides <see cref="AbstractDialog.OnAwake"/>
		/// </summary>
		protected override void OnAwake()
		{
			base.OnAwake();
			
			// Subscribed once at wake-up; Show does not subscribe again.
			this.wheel.OnFinishedSpin += this.HandleFinishedWheelSpinEvent;
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		public void Show()
		{
			this.items.Clear();
			
			for (var i = 0; i < this.rewards.Length; i++)
			{
				var reward = this.rewards[i];

				// A new picker is made per setup, so entries taken by GetAndRemoveItem only affect
				// later draws within that same setup. For example, setups with count 2 and count 3
				// yield 5 items in total.
				var picker = new elbeRo.WeightedRandomList<WeightedRandomItemSettings>(reward.collectibles);
				
				for (var j = 0; j < reward.count; j++)
				{
					var item = picker.GetAndRemoveItem(UnityEngine.Random.value).ItemSettings;
					
					this.items.Add(item);
				}
			}

			// Shuffling mixes the setups, so the wheel does not show their items grouped in
			// configuration order.
			this.items.Shuffle();
			
			this.ShowInternal();
		}
		
		/// <summary>
		/// Overrides <see cref="AbstractDialog.UpdateDataInternal"/>
		/// </summary>
		protected override void UpdateDataInternal()
		{
			this.wheel.Initialize(this.items, this.radius, this.colors);
		}

		/// <summary>
		/// Overrides <see cref="AbstractDialog.PerformDefaultAction"/>
		/// </summary>
		protected override void PerformDefaultAction()
		{
			// The default action is ignored while the wheel spins, so the dialog cannot close
			// mid-spin.
			if(!this.wheel.IsSpinning) base.PerformDefaultAction();
		}

		/// <summary>
		/// Callback for <see cref="UISpinningWheel.OnFinishedSpin"/>
		/// </summary>
		/// <param name="position"></param>
		/// <param name="item"></param>
		private void HandleFinishedWheelSpinEvent(Vector3 position, ItemSettings item)
		{
			QuestManager.ReportQuestProgress(QuestProgress.Create<PlayerGoal>(1).AddParameter("player", LocalPlayer.Instance).AddParameter("trigger", PlayerGoal.TriggerType.DailySpin));
			
			GameObjectPool.Instantiate(this.successEffect, this.cachedTransform, position);
			AudioManager.Play(this.successAudio);
			// This dialog is hidden before the reward dialog opens, and that dialog receives the
			// item the wheel stopped on.
			this.Hide();
			
			MonoBehaviourSingleton<UIRewardDialog>.Instance.Show(item);
		}
	}
}
