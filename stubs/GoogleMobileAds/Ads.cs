// Stand-in for the Google Mobile Ads plugin (ads; the ad service is not rebuilt): a load succeeds and
// raises OnAdLoaded, and what a phone would show is printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize(0, 0);
		public AdSize (int width, int height) { }
	}

	/// <summary>The stand-in serves every request alike, so the targeting is not kept.</summary>
	public class AdRequest {
		public class Builder {
			public Builder AddTestDevice (string deviceId) { return this; }
			public Builder AddKeyword (string keyword) { return this; }
			public Builder SetGender (Gender gender) { return this; }
			public Builder SetBirthday (DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment (bool tag) { return this; }
			public Builder AddExtra (string key, string value) { return this; }
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class Reward : EventArgs {
		public string Type;
		public double Amount;
	}

	// Named only by the plugin's interface files in src/: declared, empty.
	public class CustomNativeEventArgs : EventArgs { }

	/// <summary>What every ad of the stand-in shares: its events and its load.</summary>
	public class Ad {
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		protected readonly string kind;
		bool loaded;

		protected Ad (string kind) { this.kind = kind; }

		public void LoadAd (AdRequest request) {
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		public void Destroy () { Debug.Log("Ads: " + kind + " destroyed"); }

		/// <summary>A full-screen ad is seen once, then needs a new load.</summary>
		public virtual void Show () {
			Debug.Log("Ads: " + kind + " shown");
			loaded = false;
		}
	}

	public class BannerView : Ad {
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base("banner") { }
		public override void Show () { Debug.Log("Ads: banner shown"); }
		public void Hide () { Debug.Log("Ads: banner hidden"); }
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) : base("interstitial") { }
	}

	public class NativeExpressAdView : Ad {
		public NativeExpressAdView (string adUnitId, AdSize adSize, AdPosition position) : base("native express ad") { }
	}

	public class RewardBasedVideoAd : Ad {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		RewardBasedVideoAd () : base("reward based video") { }
		public void LoadAd (AdRequest request, string adUnitId) { LoadAd(request); }
	}
}
