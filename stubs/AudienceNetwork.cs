// Stand-in for the Facebook Audience Network SDK (not the real one): loads are answered at once, and showing an ad prints it and logs its impression.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public class AdView : IDisposable
	{
		public FBAdViewBridgeCallback AdViewDidLoad;
		/// <summary>
		/// Never raised in this stub, where every load succeeds and nothing is clicked; the real
		/// SDK calls this on a failed load and AdViewDidClick on a click.
		/// </summary>
		public FBAdViewBridgeErrorCallback AdViewDidFailWithError;
		public FBAdViewBridgeCallback AdViewWillLogImpression;
		public FBAdViewBridgeCallback AdViewDidClick;

		string placement_id;
		AdSize size;
		bool loaded;
		bool disposed;

		public AdView(string placementId, AdSize size)
		{
			placement_id = placementId;
			this.size = size;
		}

		public void Register(GameObject gameObject) {}

		public void LoadAd()
		{
			if (disposed) return;
			loaded = true;
			if (AdViewDidLoad != null) AdViewDidLoad();
		}

		public bool Show(double y)
		{
			if (disposed || !loaded) return false;
			Engine.print_line("ad: facebook banner (" + placement_id + ", " + size + ", y " + y + ")");
			if (AdViewWillLogImpression != null) AdViewWillLogImpression();
			return true;
		}

		public void Dispose()
		{
			if (disposed) return;
			disposed = true;
			loaded = false;
			Engine.print_line("ad: facebook banner removed (" + placement_id + ")");
		}

		// like a Unity object: false once disposed
		public static implicit operator bool(AdView view) { return view != null && !view.disposed; }
	}

	public class InterstitialAd : IDisposable
	{
		public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
		/// <summary>
		/// The interstitial's error and click callbacks are likewise never raised here.
		/// </summary>
		public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;
		public FBInterstitialAdBridgeCallback InterstitialAdWillLogImpression;
		public FBInterstitialAdBridgeCallback InterstitialAdDidClick;

		string placement_id;
		bool loaded;
		bool disposed;

		public InterstitialAd(string placementId) { placement_id = placementId; }

		public void Register(GameObject gameObject) {}

		public void LoadAd()
		{
			if (disposed) return;
			loaded = true;
			if (InterstitialAdDidLoad != null) InterstitialAdDidLoad();
		}

		public bool IsValid() { return loaded && !disposed; }

		public bool Show()
		{
			if (!IsValid()) return false;
			loaded = false;
			Engine.print_line("ad: facebook interstitial (" + placement_id + ")");
			if (InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
			return true;
		}

		public void Dispose()
		{
			disposed = true;
			loaded = false;
		}
	}
}

namespace AudienceNetwork.Utility
{
	public static class AdUtility
	{
		// the screen's height in pixels
		public static double height() { return Screen.height; }
	}
}
