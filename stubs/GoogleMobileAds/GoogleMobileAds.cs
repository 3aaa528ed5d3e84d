// Stand-in for Google's mobile ads plug-in for Unity (GoogleMobileAds.Api), which can't be had here:
// no network and no real ad. LoadAd keeps the request, marks the ad loaded and raises AdLoaded;
// Show raises AdOpened; Destroy releases the ad. Only the members that PlayerScript uses.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public enum AdPosition { Top }

	public enum Gender { Male }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest {
		public readonly List<string> TestDevices = new List<string> ();
		public readonly List<string> Keywords = new List<string> ();
		public readonly Dictionary<string, string> Extras = new Dictionary<string, string> ();
		public Gender? Gender;
		public DateTime? Birthday;
		public bool? TagForChildDirectedTreatment;

		public class Builder {
			readonly AdRequest request = new AdRequest ();

			public Builder AddTestDevice (string deviceId) { request.TestDevices.Add (deviceId); return this; }
			public Builder AddKeyword (string keyword) { request.Keywords.Add (keyword); return this; }
			public Builder SetGender (Gender gender) { request.Gender = gender; return this; }
			public Builder SetBirthday (DateTime birthday) { request.Birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment (bool tag) { request.TagForChildDirectedTreatment = tag; return this; }
			public Builder AddExtra (string key, string value) { request.Extras[key] = value; return this; }
			public AdRequest Build () { return request; }
		}
	}

	// What banners and interstitials share: their events and LoadAd.
	public abstract class AdView {
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		// Not the plug-in's: the request last loaded.
		public AdRequest request { get; protected set; }

		public void LoadAd (AdRequest request) {
			this.request = request;
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		protected void Opened () {
			AdOpened?.Invoke (this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView {
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
		}
	}

	public class InterstitialAd : AdView {
		// Not the plug-in's: how often it was shown.
		public int shownCount { get; private set; }

		public InterstitialAd (string adUnitId) {
		}

		public bool IsLoaded () {
			return request != null;
		}

		public void Show () {
			shownCount++;
			Opened ();
		}

		public void Destroy () {
			request = null;
		}

		public void SetInAppPurchaseHandler (GoogleMobileAdsDemoHandler handler) {
		}
	}
}

// Stand-in for the plug-in sample's in-app purchase handler: it reports no purchase, ever.
public class GoogleMobileAdsDemoHandler {
}
