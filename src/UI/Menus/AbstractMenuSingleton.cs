/*
 * Gives a menu type one static instance, found lazily among MenuManager's children, including
 * inactive ones. Input is switched off while the menu activates or deactivates and is switched
 * back on only when activation completes. Enabling a menu clears MenuManager's navigation history
 * before the base OnEnable runs.
 */
using System;
using UnityEngine;
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;

namespace PetHotel.UI.Menus
{
    public abstract class AbstractMenuSingleton<T> : Menu, ISingleton where T : Menu
    {
        #region Instance
        private static T instance;
        public static T Instance
        {
            get
            {
                if (!instance)
                {
                    // Each closed generic type keeps its own cached instance. A failed lookup
                    // leaves it null, so the search runs again on the next access.
                    instance = MonoBehaviourSingleton<MenuManager>.Instance.GetComponentInChildren<T>(true);
                }

                return instance;
            }
        }
        #endregion

        #region Fields
        private CanvasGroup cachedCanvasGroup;
        #endregion

        protected override void Awake()
        {
            base.Awake();
            
            this.cachedCanvasGroup = this.GetComponent<CanvasGroup>();
        }

        protected override void OnEnable()
        {
            MonoBehaviourSingleton<MenuManager>.Instance.ClearNavigationHistory();
            
            base.OnEnable();
        }

        #region Menu
        public override void Activate(Action onComplete = null)
        {
            // Stays non-interactive until the base activation calls back.
            this.SetInteractable(false);
            base.Activate(() =>
            {
                this.SetInteractable(true);
                onComplete?.Invoke();
            });
        }

        public override void Deactivate(Action onComplete = null)
        {
            // Left non-interactive after deactivation; only Activate restores input.
            this.SetInteractable(false);
            
            base.Deactivate(onComplete);
        }

        protected virtual void SetInteractable(bool interactable)
        {
            if (this.cachedCanvasGroup)
            {
                this.cachedCanvasGroup.interactable = interactable;
            }
            
            // Inactive listeners are included, so hidden children also match the flag when they
            // reappear.
            var listeners = this.GetComponentsInChildren<UGUIEventListener>(true);
            for (var i = 0; i < listeners.Length; i++)
            {
                listeners[i].Interactable = interactable;
            }
        }
        #endregion
    }
}
