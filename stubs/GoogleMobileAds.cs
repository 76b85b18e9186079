// Stand-in for the Google Mobile Ads plug-in (not the real AdMob SDK): every load is answered at once with a test ad (an interstitial's with a failure while no_fill is set), and showing one prints it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();

		AdSize() {}
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		AdRequest() {}

		// the targeting is not used by the test ads here
		public class Builder
		{
			public Builder AddTestDevice(string device_id) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetBirthday(DateTime value) { return this; }
			public Builder SetGender(Gender value) { return this; }
			public Builder TagForChildDirectedTreatment(bool value) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	// A banner shows itself when it loads, as the plug-in's banners do.
	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		string ad_unit_id;
		AdPosition position;
		bool loaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			ad_unit_id = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			change_visibility(true);
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
			if (!loaded) return;
			change_visibility(true);
		}

		public void Hide() { change_visibility(false); }

		public void Destroy()
		{
			loaded = false;
			Engine.print_line("ad: admob banner destroyed (" + ad_unit_id + ")");
		}

		void change_visibility(bool value)
		{
			Engine.print_line("ad: admob banner " + (value ? "shown" : "hidden") + " (" + ad_unit_id + ", " + position + ")");
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		// the network has no interstitial to give
		public static bool no_fill;

		string ad_unit_id;
		bool loaded;
		bool destroyed;

		public InterstitialAd(string adUnitId) { ad_unit_id = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (destroyed) return;
			if (no_fill)
			{
				if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				return;
			}
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded && !destroyed; }

		// the user sees it and closes it
		public void Show()
		{
			if (!IsLoaded())
			{
				Engine.print_line("ad: admob interstitial not ready (" + ad_unit_id + ")");
				return;
			}
			loaded = false;
			Engine.print_line("ad: admob interstitial (" + ad_unit_id + ")");
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
			destroyed = true;
		}
	}
}
