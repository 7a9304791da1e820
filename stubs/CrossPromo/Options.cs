// Stand-in for the cross-promotion SDK: Options, the settings handed to CrossPromo.Init.
namespace CrossPromo
{
	using UnityEngine;

	/// <summary>
	/// The settings of the promotion panel.
	/// </summary>
	public class Options
	{
		/// <summary>The app id at the promotion service.</summary>
		public string id;

		/// <summary>The store platform.</summary>
		public PlatformID platform;

		/// <summary>The language of the texts.</summary>
		public string language;

		/// <summary>Whether a parental gate guards outgoing links.</summary>
		public bool parentalMode;

		/// <summary>The text of the start button.</summary>
		public string textStartButton;

		/// <summary>The text of the title banner.</summary>
		public string textTitleBanner;

		/// <summary>The text of the parental gate.</summary>
		public string textParentPopup;

		/// <summary>The button text of the parental gate.</summary>
		public string textParentButton;

		/// <summary>The font of the start button.</summary>
		public Font fontStartButton;

		/// <summary>The font of the start button's counter.</summary>
		public Font fontStartButtonCounter;

		/// <summary>The font of the parental gate.</summary>
		public Font fontParentPopup;

		/// <summary>The font of the parental gate's button.</summary>
		public Font fontParentButton;

		/// <summary>The font of the parental gate's counter.</summary>
		public Font fontParentCounter;

		/// <summary>The font of the title banner.</summary>
		public Font fontTitleBanner;

		/// <summary>Whether the panel sets its canvas sort orders.</summary>
		public bool setCanvasOrder;

		/// <summary>The sort order of the full view.</summary>
		public int canvasOrderFull;

		/// <summary>The sort order of the standard view.</summary>
		public int canvasOrderStandard;

		/// <summary>Seconds between refreshes of the promoted games.</summary>
		public float refreshInterval;

		/// <summary>The web address of the maker's Facebook page.</summary>
		public string urlFacebookBrowser;

		/// <summary>The app address of the maker's Facebook page.</summary>
		public string urlFacebookApp;

		/// <summary>The file the SDK saves its state in.</summary>
		public string pathSaveFile;
	}
}
