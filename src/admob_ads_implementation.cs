/*
 * Loads and shows one bottom banner and two interstitials: a primary unit and an "in-house" unit.
 * Start, each scene load and every show and interstitial request first check the static
 * ads_calling.ads_removed flag and the saved "ads_removed" preference, and return early if either
 * is set. When an interstitial is not ready,
 * it sends "rotate_ads" to the components on the same GameObject, so ads_calling tries the next
 * network in the current order, and it starts a new load. The loaded flags stop a new request from
 * replacing an ad that is already waiting, and they are cleared when the ad is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

public class admob_ads_implementation : MonoBehaviour {
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd in_house_ins;
	
	public string banner_string;
	public string inst_string1;
	public string inst_mediation;
	public static int ad_changer = 0;
    /// <summary>
    /// Set by the in-house loaded callback and cleared on show or close; while it is true,
    /// request_inhouse_ins_admob returns without replacing the ready ad.
    /// </summary>
    private bool is_house_ins_loaded;
    /// <summary>
    /// Set when the primary interstitial loads and cleared just before it is shown; while it is
    /// true, RequestInterstitial does nothing.
    /// </summary>
    private bool is_cpm_ins_loaded;
    /// <summary>
    /// Set after the first banner load, so admob_captured_banner is sent only once; nothing resets
    /// it.
    /// </summary>
    private bool is_cpm_banner_loaded;
    /// <summary>
    /// Guards the banner retry, so several failures within the 4 s window schedule only one
    /// RequestBanner.
    /// </summary>
    private bool banner_req_once;
	/// <summary>
	/// Gates show_banner and the automatic show on scene 0; HandleAdOpened hides a loaded banner
	/// when this is false.
	/// </summary>
	private bool permit_banner=true;
    private string inhouse_ins_status = "asad";
    private string banner_status ="nothing";

	/// <summary>
	/// The banner request is delayed 0.2 s through Invoke, while both interstitials are requested
	/// at once; nothing is requested once ads are removed.
	/// </summary>
	void Start () {
        // The static flag covers the current session and the PlayerPrefs key covers the saved
        // value; either one disables all ads.
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        Invoke("RequestBanner",0.2f);
		this.RequestInterstitial();
        request_inhouse_ins_admob();
		
	}

	/// <summary>
	/// Runs on every scene load. It re-requests the primary interstitial, which does nothing if one
	/// is already loaded, and requests the in-house one a second later. The banner is shown again
	/// only when scene index 0 loads.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        RequestInterstitial();
        Invoke("request_inhouse_ins_admob",1f);
		if(level==0)
		{
			if(permit_banner==true)
			Invoke("show_banner",0.4f);
			
		}
	}
	
	public void ShowInterstitial()
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }

        if (this.interstitial.IsLoaded())
		{
            // Cleared before Show, so a later RequestInterstitial is no longer blocked by the old
            // ad.
            is_cpm_ins_loaded = false;
            this.interstitial.Show();
		}
		else
		{
			// With nothing ready, rotate_ads moves to the next method name in ads_calling's
			// current order, and a fresh load starts for next time.
			gameObject.SendMessage("rotate_ads");
            RequestInterstitial();
		}
	}
    public void show_admob_house_ins()
    {
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        if (this.in_house_ins.IsLoaded())
        {
            is_house_ins_loaded = false;
            this.in_house_ins.Show();
        }
        else
        {
            // show_admob_house_ins is last in every order, so rotate_ads after it takes the
            // counter from 5 to 6, which equals the list length, and resets the rotation to 0
            // without sending anything.
            request_inhouse_ins_admob();
            gameObject.SendMessage("rotate_ads");
        }
    }
	
	public void show_banner()
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        if (permit_banner==true)
        {
            this.bannerView.Show();
        }
		
	}
	public void hide_banner()
	{
		this.bannerView.Hide();
	}
	/// <summary>
	/// Re-enables the banner and shows it immediately; unlike show_banner, it does not check
	/// whether ads were removed.
	/// </summary>
	public void permit_bannerad()
	{
		permit_banner= true;
        this.bannerView.Show();
	}
	
	/// <summary>
	/// Builds a new smart-sized banner at the bottom each time it runs, including the retry
	/// scheduled 4 s after a failure, and destroys the one it replaces.
	/// </summary>
	private void RequestBanner()
	{
		string adUnitId = banner_string;
		if (this.bannerView != null) this.bannerView.Destroy();
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		this.bannerView.OnAdLoaded += this.HandleAdLoaded;
		this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		// HandleAdOpened is attached to OnAdLoaded, so it runs on every load and is what hides a
		// freshly loaded banner while permit_banner is false.
		this.bannerView.OnAdLoaded += this.HandleAdOpened;
		this.bannerView.OnAdClosed += this.HandleAdClosed;
		this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		this.bannerView.LoadAd(createAdRequest());
	}

	private void RequestInterstitial()
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        if(is_cpm_ins_loaded) return;
		// On iPhone the unit id stays this literal string; only other platforms use inst_string1.
		string adUnitId1 = "unused";
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
         adUnitId1 = inst_string1;
		}
		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId1);
		// Register for ad events.
		this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
		this.interstitial.OnAdClosed += this.HandleInterstitialClosing;
		this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		this.interstitial.LoadAd(createAdRequest());
        inhouse_ins_status = "trying..";
	}

	/// <summary>
	/// Each call builds a new ad object for the inst_mediation unit.
	/// </summary>
	public void request_inhouse_ins_admob()
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        if (is_house_ins_loaded) return;
		string adUnitId1 = "unused";
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			adUnitId1 = inst_mediation;
		}
		this.in_house_ins = new InterstitialAd(adUnitId1);
		// Register for ad events.
		this.in_house_ins.OnAdLoaded += this.Handle_inhouse_InterstitialLoaded;
		// Closing the in-house ad clears its flag and requests the next one straight away, so
		// rotation usually finds one ready.
		this.in_house_ins.OnAdClosed += this.Handle_inhouse_InterstitialClosing;
        this.in_house_ins.OnAdFailedToLoad += this.HandleInterstitial_inhouse_FailedToLoad;
        // Load an interstitial ad.
		this.in_house_ins.LoadAd(createAdRequest());
	}
	
	
	/// <summary>
	/// handling house ins callbacks
    /// </summary>
	public void Handle_inhouse_InterstitialLoaded(object sender, EventArgs args)
	{
        inhouse_ins_status = "loaded";
        is_house_ins_loaded = true;
    }
	 public void Handle_inhouse_InterstitialClosing(object sender, EventArgs args)
	{
        inhouse_ins_status = "closed";
        is_house_ins_loaded = false;
        request_inhouse_ins_admob();
	}
	// admob failed to load
	public void HandleInterstitial_inhouse_FailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
        // A failure leaves is_house_ins_loaded false, so the next show attempt or scene load
        // requests again.
        inhouse_ins_status = "faield";
	}

	/// <summary>
	/// Banner and interstitial requests all use these settings: the simulator and one fixed device
	/// as test devices, a keyword, fixed targeting values, child-directed treatment off and a
	/// color_bg extra.
	/// </summary>
	private AdRequest createAdRequest()
	{
        inhouse_ins_status = "try5.";
        return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}
	// banner events
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
        banner_status = "loaded";

        // Only the first successful load notifies admob_captured_banner; later refreshes just
        // update banner_status.
        if(!is_cpm_banner_loaded) gameObject.SendMessage("admob_captured_banner");
        is_cpm_banner_loaded = true;
    }
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
		// The first failure schedules one retry and a flag reset 4 s later; further failures
		// before then are ignored, so retries run at most once every 4 s.
		if(!banner_req_once)
		{
		banner_req_once=true;
		Invoke("make_flag_false",4);
		Invoke("RequestBanner",4);
		}
	}
	public void make_flag_false()
	{
		banner_req_once=false;
	}
	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
        banner_status = "opened";
		// Because this handler also runs on load, a banner that loads while not permitted is
		// hidden right away.
		if(permit_banner==false) this.bannerView.Hide();
	}
	
	private void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
        // Blocks RequestInterstitial from replacing this ad until ShowInterstitial clears the
        // flag.
        is_cpm_ins_loaded = true;
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	private void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
        is_cpm_ins_loaded = false;
        RequestInterstitial();
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	#endregion
	
	
	/// <summary>
	/// Destroys whichever banner and interstitial objects exist; any may be null if ads were removed
	/// before Start requested them.
	/// </summary>
	void OnDestroy()
	{
		if (this.bannerView != null) this.bannerView.Destroy();
		if (this.interstitial != null) {
			this.interstitial.Destroy();
		}
        if (this.in_house_ins != null)
        {
            this.in_house_ins.Destroy();
        }
    }
}
