/*
 * Plays a level-up celebration for a building and applies the upgrade partway through. Show sets
 * the level text, opens the dialog, plays the sound and spawns the effect. After 1.5 seconds it
 * upgrades the building, and 1.5 seconds after that it hides the dialog, so the dialog stays up
 * for about 3 seconds.
 */
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using UnityEngine;
using UnityEngine.UI;
using elbeRo;
using elbeRo.UI.UGUI;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: LevelUp Dialog")]
	public sealed class UILevelUpDialog : AbstractDialog<UILevelUpDialog>
	{
		[SerializeField, Header("Effect"), VerifyNotNull]
		private GameObject levelUpEffect;

		[SerializeField, VerifyNotNull, Header("Text")]
		private Text levelUpText;

		[SerializeField, Header("Sound"), VerifyNotNull]
		private AudioObject levelUpSound;
		
		public void Show(BuildingRecord building, UpgradeState upgradeState)
		{
			levelUpText.text = Localizer.Get("Level").Substitute("LEVEL", upgradeState.Level);

			base.ShowInternal();

			AudioManager.Play(levelUpSound);
			GameObjectPool.Instantiate(levelUpEffect, cachedTransform, cachedTransform.position);
			
			Coroutine.WaitForSeconds(1.5f, () => {
				LocalPlayer.Instance.UpgradeBuilding(building, upgradeState);
				Coroutine.WaitForSeconds(1.5f, () => {
					Hide(); 
				});
			});
		}

		/// <summary>
		/// There is nothing to refresh here, because all content is set directly in Show.
		/// </summary>
		protected override void UpdateDataInternal()
		{
		}

		protected override void PerformDefaultAction()
		{
		}
	}
}
