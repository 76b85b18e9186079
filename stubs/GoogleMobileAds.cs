// Stand-in for the Google Mobile Ads plug-in (not the real AdMob SDK): every load is answered at once with a test ad, and showing one prints it.
using System;
using System.Collections.Generic;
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
		public static readonly AdSize Banner = new AdSize(320, 50);
		public static readonly AdSize SmartBanner = new AdSize(0, 0, true);

		public int Width { get; private set; }
		public int Height { get; private set; }
		public bool IsSmartBanner { get; private set; }

		public AdSize(int width, int height) : this(width, height, false) {}

		AdSize(int width, int height, bool smart)
		{
			Width = width;
			Height = height;
			IsSmartBanner = smart;
		}
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public List<string> TestDevices { get; private set; }
		public HashSet<string> Keywords { get; private set; }
		public DateTime? Birthday { get; private set; }
		public Gender? Gender { get; private set; }
		public bool? TagForChildDirectedTreatment { get; private set; }
		public Dictionary<string, string> Extras { get; private set; }

		AdRequest(Builder builder)
		{
			TestDevices = new List<string>(builder.test_devices);
			Keywords = new HashSet<string>(builder.keywords);
			Birthday = builder.birthday;
			Gender = builder.gender;
			TagForChildDirectedTreatment = builder.child_directed;
			Extras = new Dictionary<string, string>(builder.extras);
		}

		public class Builder
		{
			internal List<string> test_devices = new List<string>();
			internal HashSet<string> keywords = new HashSet<string>();
			internal DateTime? birthday;
			internal Gender? gender;
			internal bool? child_directed;
			internal Dictionary<string, string> extras = new Dictionary<string, string>();

			public Builder AddTestDevice(string device_id) { test_devices.Add(device_id); return this; }
			public Builder AddKeyword(string keyword) { keywords.Add(keyword); return this; }
			public Builder SetBirthday(DateTime value) { birthday = value; return this; }
			public Builder SetGender(Gender value) { gender = value; return this; }
			public Builder TagForChildDirectedTreatment(bool value) { child_directed = value; return this; }
			public Builder AddExtra(string key, string value) { extras[key] = value; return this; }
			public AdRequest Build() { return new AdRequest(this); }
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
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		string ad_unit_id;
		AdSize size;
		AdPosition position;
		bool loaded;
		bool destroyed;
		public bool visible { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			ad_unit_id = adUnitId;
			size = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			if (destroyed) return;
			loaded = true;
			change_visibility(true);
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
			if (destroyed || !loaded) return;
			change_visibility(true);
		}

		public void Hide() { change_visibility(false); }

		public void Destroy()
		{
			change_visibility(false);
			destroyed = true;
		}

		void change_visibility(bool value)
		{
			visible = value;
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

		string ad_unit_id;
		bool loaded;
		bool destroyed;

		public InterstitialAd(string adUnitId) { ad_unit_id = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (destroyed) return;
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
