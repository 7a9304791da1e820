/*
 * Keeps a player menu's credits, day count and quest indicators in step with the local player's
 * record. OnEnable subscribes to player and quest events and refreshes from the record, and
 * OnDisable removes the same five subscriptions and stops any credit count in progress. A credit
 * change animates from the value last shown to the new total through a coroutine that writes
 * CurrentCredits on each step, so lastCredits tracks what the text displays. Quest events toggle
 * the new and succeeded indicators and play a matching effect and sound.
 */
using UnityEngine;
using System;
using PetHotel.UI.Dialogs;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.World;
using elbeRo.UI.UGUI;
using UnityEngine.UI;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Player;
using PetHotel.Events.Player;
using PetHotel.Events.Quests;
using elbeRo.UI.Menu;
using PetHotel.Events;
using elbeRo;
using elbeRo.Extensions;
using PetHotel.Extensions;

namespace PetHotel.UI.Menus
{
    /// <summary>
    /// Shared base for menus that show the local player's stats; T is the concrete menu type handed
    /// on to the singleton base.
    /// </summary>
    public abstract class AbstractPlayerMenu<T> : AbstractMenuSingleton<T> where T : Menu
    {

        #region Fields

        #region Quest Data

        [VerifyNotNull, SerializeField, Header("Quest Data")]
        GameObject questSucceededIndicator;

        [VerifyNotNull, SerializeField]
        GameObject newQuestIndicator;

        [VerifyNotNull, SerializeField]
        GameObject questButton;

        #endregion

        #region Player Data

        [SerializeField, Header("Player Data"), VerifyNotNull]
        Text daysText;

        [SerializeField, VerifyNotNull]
        Text creditsText;

        [SerializeField, VerifyNotNull]
        Text treatNumberText;

        [SerializeField, VerifyNotNull]
        Text foodNumberText;

        #endregion

        #region Sounds

        [SerializeField, Header("Sounds"), VerifyNotNull]
        AudioObject questChangedSound;

        [SerializeField, VerifyNotNull]
        AudioObject questSucceededSound;

        [SerializeField, VerifyNotNull]
        AudioObject questStartedSound;

        #endregion

        #region Effects

        [SerializeField, VerifyNotNull, Header("Effects")]
        ParticleSystem questChangedEffect;

        [SerializeField, VerifyNotNull]
        ParticleSystem questSucceededEffect;

        [SerializeField, VerifyNotNull]
        ParticleSystem questStartedEffect;

        [SerializeField, VerifyNotNull]
        ParticleSystem creditsChangedEffect;

        #endregion

        #region Images

        [VerifyNotNull, Header("Images"), SerializeField]
        Image foodImage;

        [SerializeField, VerifyNotNull]
        Image treatImage;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Setting this stores lastCredits, which the count coroutine uses as its start point, and
        /// writes the formatted value only when creditsText is assigned.
        /// </summary>
        public int CurrentCredits
        {
            get { return lastCredits; }
            set
            {
                lastCredits = value;

                if (creditsText)
                    creditsText.text = value.ToCredits();
            }
        }

        public RectTransform CoinsDisplay
        {
            // The rect comes from the credits-changed effect object, not from creditsText.
            get { return creditsChangedEffect.GetComponent<RectTransform>(); }
        }

        public Image TreatImage
        {
            get { return treatImage; }
            set { treatImage = value; }
        }

        public Image FoodImage
        {
            get { return foodImage; }
        }

        public Text TreatNumberText
        {
            get { return treatNumberText; }
        }

        public Text FoodNumberText
        {
            get { return foodNumberText; }
        }

        #endregion

        #region Methods

        protected override void Awake()
        {
            base.Awake();

            // Hooked once in Awake, so this handler stays attached while the menu is disabled.
            UGUIEventListener.Get(questButton).onPointerClick += HandleQuestButtonClickEvent;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Each listener added here has a matching removal in OnDisable; adding one without the
            // other would leave a stale handler.
            EventSystem.Instance.AddListener<PlayerRecordEvent>(HandlePlayerRecordEvent);
            EventSystem.Instance.AddListener<QuestStarted>(HandleQuestStartedEvent);
            EventSystem.Instance.AddListener<QuestChangedEvent>(HandleQuestChangedEvent);
            EventSystem.Instance.AddListener<QuestSucceeded>(HandleQuestSucceededEvent);
            EventSystem.Instance.AddListener<PlayerInitializedEvent>(HandlePlayerInitializedEvent);

            // Record is tested first because the player may not be initialized yet; the indicator
            // then stays off until HandlePlayerInitializedEvent sets it.
            newQuestIndicator.SetActive(LocalPlayer.Instance.Record && LocalPlayer.Instance.Record.HasNewQuests());
            questSucceededIndicator.SetActive(LocalPlayer.Instance.Record && LocalPlayer.Instance.Record.HasSucceededQuests());

            UpdateAllProperties();
        }

        protected virtual void OnDisable()
        {
            EventSystem.Instance.RemoveListener<QuestSucceeded>(HandleQuestSucceededEvent);
            EventSystem.Instance.RemoveListener<QuestStarted>(HandleQuestStartedEvent);
            EventSystem.Instance.RemoveListener<QuestChangedEvent>(HandleQuestChangedEvent);
            EventSystem.Instance.RemoveListener<PlayerRecordEvent>(HandlePlayerRecordEvent);
            EventSystem.Instance.RemoveListener<PlayerInitializedEvent>(HandlePlayerInitializedEvent);

            // A running count is stopped too; OnEnable shows the current total again.
            if (countCreditsCoroutine != null)
            {
                countCreditsCoroutine.KillCoroutine();
                countCreditsCoroutine = null;
            }
        }

        protected void UpdateAllProperties()
        {
            // Before initialization nothing is written, and the texts keep their previous values
            // until the initialized event calls this again.
            if (LocalPlayer.Instance.IsInitialized)
            {
                CurrentCredits = LocalPlayer.Instance.Record.Credits;
                daysText.text = LocalPlayer.Instance.Record.Days.ToString();
            }
        }

        void OnLocalize(Localizer localizer)
        {
            // Rewrites the credits and day texts when localization is applied.
            UpdateAllProperties();
        }

        #region Event Handlers

        protected virtual void HandlePlayerRecordEvent(PlayerRecordEvent ev)
        {
            // Events for any player other than the local one are ignored.
            if (ev.Player == LocalPlayer.Instance)
            {
                // Type is a flag set, so one event can update both credits and days.
                if ((ev.Type & PlayerRecordEvent.RecordChangeType.Credits) == PlayerRecordEvent.RecordChangeType.Credits)
                {
                    // The previous count is stopped first so that two coroutines never write
                    // CurrentCredits at the same time.
                    if (countCreditsCoroutine != null)
                    {
                        countCreditsCoroutine.KillCoroutine();
                        countCreditsCoroutine = null;
                    }

                    // The count starts at lastCredits, the value currently shown even mid-count;
                    // with 100 shown and a new total of 250, the text runs from 100 up to 250.
                    countCreditsCoroutine = CounterTools.StartCountUpTime(lastCredits, ev.Player.Record.Credits, 2, 0, (i) => CurrentCredits = i);
                }

                if ((ev.Type & PlayerRecordEvent.RecordChangeType.Days) == PlayerRecordEvent.RecordChangeType.Days)
                {
                    daysText.text = ev.Player.Record.Days.ToString();
                }
            }
        }

        void HandlePlayerInitializedEvent(PlayerInitializedEvent ev)
        {
            UpdateAllProperties();

            // Record exists once the player is initialized, so the null test used in OnEnable is
            // not repeated here.
            newQuestIndicator.SetActive(LocalPlayer.Instance.Record.HasNewQuests());
            questSucceededIndicator.SetActive(LocalPlayer.Instance.Record.HasSucceededQuests());
        }

        void HandleQuestButtonClickEvent(GameObject button)
        {
            UIQuestsDialog.Instance.Show();
        }

        void HandleQuestStartedEvent(QuestStarted ev)
        {
            // Only the new-quest indicator is refreshed; the succeeded indicator is left as it is.
            newQuestIndicator.SetActive(LocalPlayer.Instance.Record.HasNewQuests());
            questStartedEffect.Emit(1);
            AudioManager.Play(questStartedSound);
        }

        void HandleQuestSucceededEvent(QuestSucceeded ev)
        {
            // Only the succeeded indicator is refreshed here.
            questSucceededIndicator.SetActive(LocalPlayer.Instance.Record.HasSucceededQuests());
            questSucceededEffect.Emit(1);
            AudioManager.Play(questSucceededSound);
        }

        void HandleQuestChangedEvent(QuestChangedEvent ev)
        {
            // A change can affect both states, so both indicators are recomputed from the record.
            questSucceededIndicator.SetActive(LocalPlayer.Instance.Record.HasSucceededQuests());
            newQuestIndicator.SetActive(LocalPlayer.Instance.Record.HasNewQuests());
            questChangedEffect.PlayOneShot(true);
            AudioManager.Play(questChangedSound);
        }

        #endregion

        public void HighlightCollect(ItemRecord itemRecord)
        {
            // Only items whose settings carry a CoinComponent flash the coin display; any other
            // item does nothing.
            if (itemRecord.ItemSettings.GetComponent<CoinComponent>())
            {
                HighlightCoinDisplay();
            }
        }

        public void HighlightCoinDisplay()
        {
            creditsChangedEffect.Emit(1);
        }

        /// <summary>
        /// Null whenever no credit count is running.
        /// </summary>
        Coroutine countCreditsCoroutine;
        int lastCredits;

        #endregion
    }
}
