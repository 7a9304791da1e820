/*
 * Shows a message box with a localized headline, a message and one button for each label and
 * callback pair supplied by the caller. Show stores the localization ids and buttons and opens the
 * dialog. UpdateDataInternal then returns the previous buttons to the pool and builds new ones
 * from pooled prefab instances, mapping each instance to its callback. A click hides the dialog
 * and then runs the callback of the clicked button.
 */
using System.Collections.Generic;
using elbeRo;
using elbeRo.UI.UGUI;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
    [AddComponentMenu("PetHotel/UI/Dialogs/UI: MessageBox Dialog")]
    public class UIMessageBoxDialog : AbstractDialog<UIMessageBoxDialog>
    {
        [SerializeField, Header("Dynamic Data"), VerifyNotNull]
        private Text headlineText;
        
        [SerializeField, VerifyNotNull]
        private Text messageText;

        [SerializeField, Tooltip("The button prefab"), VerifyNotNull]
        private GameObject buttonPrefab;

        [SerializeField, Tooltip("the grid which will be used to display all buttons"), VerifyNotNull]
        private LayoutGroup buttonLayoutGroup;

        /// <summary>
        /// Maps each live button instance to its callback; the callback may be null, and the map is
        /// emptied by CleanUp on every rebuild.
        /// </summary>
        private Dictionary<GameObject, System.Action> buttonInstances = new Dictionary<GameObject, System.Action>();

        private ButtonCallback[] currentButtons;
        private string currentHeadlineLocaId;
        private string currentTextLocaId;

        protected override void OnAwake()
        {
            base.OnAwake();
            
            buttonPrefab.SetActive(false);
        }

        public void Show(string headlineLocaId, string textLocaId, params ButtonCallback[] buttons)
        {
            // Calling Show with no buttons gives an empty params array, so the box shows no
            // buttons.
            currentButtons = buttons;
            currentHeadlineLocaId = headlineLocaId;
            currentTextLocaId = textLocaId;

            base.ShowInternal();
        }

        protected override void UpdateDataInternal()
        {              
            // Handlers are removed before instances go back to the pool; otherwise a reused
            // instance would get the click handler added twice and fire once per subscription.
            CleanUp();

            if (buttonPrefab)
            {
                for (int i = 0, length = currentButtons.Length; i < length; i++)
                {
                    ButtonCallback data = currentButtons[i];
                    // If no layout group is set, buttons are parented under the dialog itself.
                    GameObject buttonInstance = GameObjectPool.Instantiate(buttonPrefab, buttonLayoutGroup ? buttonLayoutGroup.transform : this.transform);
                    buttonInstance.SetActive(true);

                    Text label = buttonInstance.GetComponentInChildren<Text>();
                    if (label)
                    {
                        // Each label is treated as a localization id, not as display text.
                        label.text = Localizer.Get(data.Label);
                    }

                    UGUIEventListener listener = UGUIEventListener.Get(buttonInstance);
                    listener.onPointerClick += HandleButtonClickedEvent;
                    listener.Interactable = true;

                    // The indexer overwrites an existing key, so an instance is never mapped
                    // twice.
                    buttonInstances[buttonInstance] = data.Callback;
                }
            }

            headlineText.text = Localizer.Get(currentHeadlineLocaId);
            messageText.text = Localizer.Get(currentTextLocaId);
        }

        void HandleButtonClickedEvent(GameObject go)
        {
            // The dialog is hidden before the callback runs; clicks on unknown objects or buttons
            // without a callback only hide it.
            Hide();
            System.Action callback;
            if(buttonInstances.TryGetValue(go, out callback) && callback != null)
            {
                callback();
            }
        }

        void HandleCloseButtonClicked(GameObject go)
        {
            // Closes the box without running any button callback.
            base.Hide();
        }

        private void CleanUp()
        {
            foreach(KeyValuePair<GameObject, System.Action> pair in this.buttonInstances)
            {
                UGUIEventListener.Get(pair.Key).onPointerClick -= HandleButtonClickedEvent;
                GameObjectPool.ReturnToPool(pair.Key);
            }

            this.buttonInstances.Clear();
        }

        /// <summary>
        /// Pairs a label localization id with the action to run; both values are fixed once
        /// constructed.
        /// </summary>
        public class ButtonCallback
        {
            public ButtonCallback(string label, System.Action callback)
            {
                Label = label;
                Callback = callback;
            }

            public string Label { get; private set; }
            public System.Action Callback { get; private set; }
        }
    }
}
