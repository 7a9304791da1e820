// Stand-in for the cross-promotion SDK: Options, the settings handed to CrossPromo.Init.
namespace CrossPromo
{
	using UnityEngine;

	/// <summary>The settings of the promotion panel.</summary>
	public class Options
	{
		public string id;

		public PlatformID platform;

		public string language;

		public bool parentalMode;

		public string textStartButton;

		public string textTitleBanner;

		public string textParentPopup;

		public string textParentButton;

		public Font fontStartButton;

		public Font fontStartButtonCounter;

		public Font fontParentPopup;

		public Font fontParentButton;

		public Font fontParentCounter;

		public Font fontTitleBanner;

		public bool setCanvasOrder;

		public int canvasOrderFull;

		public int canvasOrderStandard;

		public float refreshInterval;

		public string urlFacebookBrowser;

		public string urlFacebookApp;

		public string pathSaveFile;
	}
}
