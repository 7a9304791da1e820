/*
 * Shows one reward line inside an upgrade row. UIUpgradeItem creates one instance per description
 * line and passes its text to UpdateData.
 */
using elbeRo;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
namespace PetHotel.UI.Dialogs
{
    [AddComponentMenu("PetHotel/UI/Dialogs/UI: Upgrade Reward Item")]
    public sealed class UIUpgradeRewardItem : CachedMonoBehaviour
    {
        #region Serialized Fields & Properties
        [Header("Texts")]
        [SerializeField, VerifyNotNull]
        private Text text;
        #endregion

        public void UpdateData(string text)
        {
            this.text.text = text;
        }
    }
}
