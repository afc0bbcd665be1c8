// Stand-in for the Google Mobile Ads plugin: not the plugin and no ad service. An interstitial loads
// when an ad is on offer, and closes as soon as it is shown.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd {
		/// Whether the ad service has an ad on offer; on by default.
		public static bool offered = true;

		public readonly string adUnitId;
		bool requested;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { requested = true; }
		public bool IsLoaded() { return requested && offered; }

		public void Destroy() {
			requested = false;
			AdClosed = null;
		}

		public void Show() {
			requested = false;
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
