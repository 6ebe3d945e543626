/*
 * On Start creates an interstitial for m_strAdUnitId and requests an ad; the static
 * ShowInterstitial shows the last one created, and only once it reports loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class g_admob : MonoBehaviour {
	public string m_strAdUnitId = "";
	private static InterstitialAd m_interstitial = null;

	void Start () {
		m_interstitial = new InterstitialAd (m_strAdUnitId);
		m_interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public static void ShowInterstitial()
	{
		if (m_interstitial != null && m_interstitial.IsLoaded ()) {
			m_interstitial.Show ();
		}
	}
}
