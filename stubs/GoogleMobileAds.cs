// Stand-in for Google's mobile ads plugin (GoogleMobileAds.Api), not the plugin itself:
// no network; an interstitial always loads, and showing it writes a line to the console.
namespace GoogleMobileAds.Api {
	public class AdSize {}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class InterstitialAd {
		private bool m_bLoaded = false;

		/// <summary>
		/// The ad unit id is ignored here; the plugin requests ads for that id.
		/// </summary>
		public InterstitialAd (string adUnitId) {}
		public void LoadAd (AdRequest request) { m_bLoaded = true; }
		public bool IsLoaded () { return m_bLoaded; }
		public void Show () { System.Console.WriteLine ("[ads] interstitial shown"); }
	}
}
