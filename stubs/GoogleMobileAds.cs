// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), an ad service that cannot run
// here: ads "load" at once unless the unit id is empty, and the host reads what is shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize(0, 0);
		public static readonly AdSize MediumRectangle = new AdSize(300, 250);
		public AdSize(int width, int height) { Width = width; Height = height; }
		public readonly int Width, Height;
	}

	public class AdRequest {
		public readonly List<string> TestDevices = new List<string>();
		public class Builder {
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
			public AdRequest Build() { return request; }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public abstract class Ad {
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;
		protected Ad(string adUnitId) { AdUnitId = adUnitId; }
		public string AdUnitId { get; }
		public bool Loaded { get; protected set; }
		public bool Shown { get; protected set; }
		public bool Destroyed { get; private set; }
		/// <summary>
		/// Completes inside the call, raising OnAdLoaded at once. The real SDK loads over the
		/// network and reports later, and can fail for reasons other than an empty unit id.
		/// </summary>
		public void LoadAd(AdRequest request) {
			if (string.IsNullOrEmpty(AdUnitId)) {
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
				return;
			}
			Loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() { Destroyed = true; Shown = false; }
		protected void Opening() { OnAdOpening?.Invoke(this, EventArgs.Empty); }
		protected void Closed() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
	}

	public class BannerView : Ad {
		public static readonly List<BannerView> Instances = new List<BannerView>();
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { Instances.Add(this); }
		public void Show() { Shown = Loaded && !Destroyed; }
		public void Hide() { Shown = false; }
	}

	public class InterstitialAd : Ad {
		public static readonly List<InterstitialAd> Instances = new List<InterstitialAd>();
		public InterstitialAd(string adUnitId) : base(adUnitId) { Instances.Add(this); }
		public bool IsLoaded() { return Loaded; }
		public void Show() {
			if (!Loaded || Destroyed) return;
			Loaded = false;
			Shown = true;
			Opening();
		}
		// The player dismisses the ad.
		public void Dismiss() {
			if (!Shown) return;
			Shown = false;
			Closed();
		}
	}
}
