/*
 * Singleton that asks the player for a store review. The dialog appears unless the player already
 * answered Yes or No. Yes opens the app's store page; Later changes nothing, so the next
 * ReviewRequest call shows the dialog again.
 */
using elbeRo;
using PetHotel.Platform;
using PetHotel.UI.Dialogs;
using UnityEngine;

namespace PetHotel.Platform.PushNotifications
{
    public sealed class PushNotificationManager : MonoBehaviourSingleton<PushNotificationManager>
    {
        static System.Action reviewNowButtonCallback;
        static System.Action reviewNeverButtonCallback;
        static System.Action reviewLateButtonCallback;

        protected override void OnAwake()
        {
            base.OnAwake();

        }

        public static void ReviewRequest()
        {
            // Both Yes and No set "Review.Done", so after either answer this method shows nothing
            // again.
            if (!PlayerPrefsManager.GetBool("Review.Done"))
            {
                UIMessageBoxDialog.ButtonCallback yesCallback = new UIMessageBoxDialog.ButtonCallback(
                    "ReviewWindow.Yes", () =>
                {
                    string bundlName = RuntimePlayerSettings.BundleIdentifier;
                    Application.OpenURL(string.Format("market://details?id={0}", bundlName));
                    // The flag is set after OpenURL, so the answer is remembered even though the
                    // app may lose focus.
                    PlayerPrefsManager.SetBool("Review.Done", true);
                });

                 UIMessageBoxDialog.ButtonCallback lateCallback = new UIMessageBoxDialog.ButtonCallback(
                    "ReviewWindow.Later", () =>
                {

                });

                 UIMessageBoxDialog.ButtonCallback noCallback = new UIMessageBoxDialog.ButtonCallback(
                    "ReviewWindow.No", () =>
                {
                    PlayerPrefsManager.SetBool("Review.Done", true);
                });

                MonoBehaviourSingleton<UIMessageBoxDialog>.Instance.Show("ReviewWindow.Title", "ReviewWindow.Message",
                    noCallback,lateCallback,  yesCallback);
            }
        }
    }
}
