/*
 * Runs the start screen. Each of its five buttons logs a tracking event and then starts the game,
 * opens achievements, options or the shop, or shows the cross-promotion view. Awake wires the
 * click handlers and the static authentication event, syncs the achievements icon, quietly retries
 * the store connection and sets up cross-promo. The network reachability listener is added in
 * OnEnable and removed in OnDisable, so connection retries happen only while the menu is enabled.
 * OnDestroy drops the static subscription. Update sends the app to the background on a back press.
 */
using elbeRo;
using elbeRo.Extensions;
using elbeRo.Social;
using elbeRo.UI.Menu;
using elbeRo.UI.UGUI;
using PetHotel.Platform;
using PetHotel.Platform.IAP;
using PetHotel.Platform.Social.Achievements;
using PetHotel.UI.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using elbeRo.Attributes;
using CrossPromo;

namespace PetHotel.UI.Menus.MainMenu
{
	[AddComponentMenu("PetHotel/UI/Menus/MainMenu/UI: MainMenu")]
	public sealed class UIMainMenu : AbstractMenuSingleton<UIMainMenu>
	{
		// buttons

		[Header("Buttons")]
		[SerializeField][VerifyNotNull] private GameObject playButton;
		[SerializeField][VerifyNotNull] private GameObject optionsButton;
		[SerializeField][VerifyNotNull] private GameObject achievementsButton;
		[SerializeField][VerifyNotNull] private GameObject iapButton;
		[SerializeField][VerifyNotNull] private GameObject moreGameButton;

		// achievements

		[Header("Achievements")]
		[SerializeField][VerifyNotNull] private Image achievementsButtonIcon;
		[SerializeField][VerifyNotNull][Preview(typeof(Sprite))] private Sprite gameServicesIcon;
		[SerializeField][VerifyNotNull][Preview(typeof(Sprite))] private Sprite gameCenterIcon;
		[SerializeField][VerifyNotNull][Preview(typeof(Sprite))] private Sprite gameCircleIcon;
		[SerializeField][VerifyNotNull][Preview(typeof(Sprite))] private Sprite defaultAchievementsIcon;

		// cross promo

		[Header("CorssPromo")]
		[SerializeField] [VerifyNotNull] private Font fontNormal;
		/// <summary>
		/// These fonts are used only by InitCrossPromo, which assigns them to the cross-promo start
		/// button, title banner and parental popup.
		/// </summary>
		[SerializeField] [VerifyNotNull] private Font fontBold;
		[SerializeField] [VerifyNotNull] private Font fontCounter;

		protected override void Awake()
		{
			base.Awake();
			
			UGUIEventListener.Get(this.playButton).onPointerClick += this.HandlePlayButtonClickEvent;
			UGUIEventListener.Get(this.achievementsButton).onPointerClick += this.HandleAchievementsButtonClickEvent;
			UGUIEventListener.Get(this.optionsButton).onPointerClick += this.HandleOptionsButtonClickEvent;
			UGUIEventListener.Get(this.iapButton).onPointerClick += this.HandleIAPButtonClickEvent;
			UGUIEventListener.Get(this.moreGameButton).onPointerClick += this.HandleMoreGamesButtonClickEvent;

			// connect to achievements events

			AchievementsManager.OnAuthenticated += this.HandleAchievementsAuthenticationEvent;

			// achievements
			this.achievementsButtonIcon.ApplySprite(this.defaultAchievementsIcon);

			// If authentication finished before this menu woke, the event has already fired and
			// will not fire again, so the handler is called directly to switch the icon.
			if (AchievementsManager.Instance.IsAuthenticated)
			{
				this.HandleAchievementsAuthenticationEvent();
			}

			// if not connected, try reconnect on show main menu
			if (!IAPManager.Instance.IsConnected)
			{
				// Connecting dialogs are turned off for this startup attempt only and turned back
				// on afterwards, so later retries still show them.
				IAPManager.Instance.ShowConnectingDialogs = false;
				IAPManager.Instance.TryConnect();
				IAPManager.Instance.ShowConnectingDialogs = true;
			}

			InitCrossPromo();
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			// Added here and removed in OnDisable, so each enable has exactly one matching
			// registration.
			Singleton<EventSystem>.Instance.AddListener<NetworkReachabilityEvent>(this.HandleNetworkReachabilityEvent);
		}

		private void OnDisable()
		{
			Singleton<EventSystem>.Instance.RemoveListener<NetworkReachabilityEvent>(this.HandleNetworkReachabilityEvent);
		}

		private void OnDestroy()
		{
			// The event is static and keeps a reference to this handler, so it must be removed or
			// it would call into a destroyed menu.
			AchievementsManager.OnAuthenticated -= this.HandleAchievementsAuthenticationEvent;
		}

		#region Update

		private void Update()
		{
			// check for back press

			if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && !Application.isEditor && !MenuManager.Instance.IsAnyDialogActive && !CrossPromo.CrossPromo.IsVisible)
			{
				// Escape is the Android back key. The check above skips this in the editor and
				// while a dialog or the cross-promo overlay is open, so those get the back press
				// first. moveTaskToBack(true) puts the activity in the background instead of
				// quitting.
				AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
				activity.Call<bool>("moveTaskToBack", true);
			}
		}

		#endregion


		#region Event Handling

		private void HandlePlayButtonClickEvent(GameObject button)
		{
			Tracking.LogStartscreenButtonEvent("Play");

			// disable main menu
			this.SetInteractable(false);

			// play shutter animation
			var shutter = UIShutterMask.Instance;
			// Runs once the shutter has covered the screen. Menus are swapped first, then the
			// shutter is hidden, and the player load that starts the game comes last.
			System.Action doneCallback = () =>
				{
					MenuManager.Instance.DeactivateMenuImmediately("MainMenu");
					MenuManager.Instance.ActivateMenu("HUD");

					UIShutterMask.Instance.Hide();

					// load local player (start game)
					PetHotel.GameLogic.Player.LocalPlayer.Instance.Load();
				};
			shutter.Show(null, doneCallback, true);
		}

		private void HandleAchievementsButtonClickEvent(GameObject button)
		{
			Tracking.LogStartscreenButtonEvent("Achievements");

			if(AchievementsManager.Instance.IsAuthenticated)
			{
				AchievementsManager.Instance.ShowDefaultAchievementsOverlay(true);
			}
			else
			{
				// When not authenticated, the overlay opens only after a successful Initialize,
				// once pending local achievements are sent and unlocked ones are synced. On
				// failure nothing is shown.
				AchievementsManager.Instance.Initialize((success) =>
					{
						if (success)
						{
							// first send all locally saved achievements
							AchievementsManager.Instance.CheckPendingAchievements();
							// show and unlock all already unlocked achievements
							AchievementsManager.Instance.CheckAllAchievements(false);
							AchievementsManager.Instance.ShowDefaultAchievementsOverlay(true);
						}
					});
			}
		}

		private void HandleOptionsButtonClickEvent(GameObject button)
		{
			Tracking.LogStartscreenButtonEvent("Options");

			UIOptionsDialog.Instance.Show();
		}

		private void HandleIAPButtonClickEvent(GameObject button)
		{
			Tracking.LogStartscreenButtonEvent("Shop");

			bool isConnected = Application.internetReachability != NetworkReachability.NotReachable;

			// && binds tighter than ||, so this reads (IsConnected && reachable) || isEditor. For
			// example, connected to the store but offline shows the dialog, while in the editor
			// the shop always opens.
			if (IAPManager.Instance.IsConnected && isConnected || Application.isEditor)
			{
				UIIAPShopDialog.Instance.Show();
			}
			else
			{
				// Only the Yes button is shown, and its callback just retries the store
				// connection.
				UIMessageBoxYesNoDialog.Instance.Show("NoConnection.TitleIAP",
					"NoConnection.Message", UIMessageBoxYesNoDialog.MessageBoxButtons.Yes,
					() =>
					{
						// connect again
						IAPManager.Instance.TryConnect();
					});
			}
		}

		private void HandleMoreGamesButtonClickEvent(GameObject button)
		{
			Tracking.LogStartscreenButtonEvent("More Games");

			// Opens the full cross-promo view. InitCrossPromo leaves it CLOSED.
			CrossPromo.CrossPromo.SetState(CrossPromo.State.TALTAVEL);

		}

		/// <summary>
		/// The event payload is ignored. Any reachability change triggers a retry while the store
		/// is disconnected.
		/// </summary>
		private void HandleNetworkReachabilityEvent(NetworkReachabilityEvent ev)
		{
			if(!IAPManager.Instance.IsConnected)
			{
				IAPManager.Instance.TryConnect();
			}
		}

		/// <summary>
		/// Authentication always switches to gameServicesIcon, replacing the default set in Awake.
		/// </summary>
		private void HandleAchievementsAuthenticationEvent()
		{
			this.achievementsButtonIcon.ApplySprite(this.gameServicesIcon);
		}

		#endregion

		#region Private Helper

		private void InitCrossPromo()
		{
			Options options = new Options();

			options.platform = PlatformID.GOOGLE_PLAY;
			options.id = "YOUR_CROSSPROMO_APP_ID";

			options.language = Localizer.Get("CultureInfo");
			options.parentalMode = false;
			options.textStartButton = Localizer.Get("MoreGames");
			options.textTitleBanner = Localizer.Get("MoreGames.Headline");
			options.textParentPopup = Localizer.Get("ParentalGate.Text");
			options.textParentButton = Localizer.Get("ParentalGate.Continue");

			options.fontStartButton = this.fontBold;
			options.fontStartButtonCounter = this.fontCounter;
			options.fontParentPopup = this.fontNormal;
			options.fontParentButton = this.fontNormal;
			options.fontParentCounter = this.fontCounter;
			options.fontTitleBanner = this.fontBold;

			// With setCanvasOrder on, the full view draws at order 2, above the standard view at
			// 0.
			options.setCanvasOrder = true;
			options.canvasOrderFull = 2;
			options.canvasOrderStandard = 0;

			options.refreshInterval = 300f; // refresh every 5 minutes

			options.urlFacebookBrowser = "https://www.facebook.com/examplestudio/";
			options.urlFacebookApp = "fb://profile/YOUR_FACEBOOK_PAGE_ID";

			// The cross-promo state file lives under persistentDataPath, so it survives app
			// restarts.
			options.pathSaveFile = Application.persistentDataPath + "/crosspromo.sav";

			// Init comes before SetState so that the promo starts closed until More Games is
			// pressed.
			CrossPromo.CrossPromo.Init(options);
			CrossPromo.CrossPromo.SetState(CrossPromo.State.CLOSED);
		}

		#endregion
	}
}
