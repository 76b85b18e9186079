using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AudienceNetwork;

public class fb_interstital: MonoBehaviour
{
	private InterstitialAd interstitialAd;
	private bool isLoaded;

	public string fb_ins_cpm = string.Empty;
	private string cpm_ins_status = "asad";

	private InterstitialAd cpm_ins;
	private bool cpm_ins_loaded;

	public string fb_ins_fill = string.Empty;
	private string fill_ins_status="asad";
	private InterstitialAd fill_ins;
	private bool fill_ins_loaded;


	int counter = 0;
	// Use this for initialization
	void Start ()
	{

		StartCoroutine (init_ads());
	}

	public void show_fb_cpm_ins(){
		if (ads_calling.ads_removed == true || PlayerPrefs.GetInt ("ads_removed") == 1) {
			return;
		}
		if (cpm_ins_loaded) {
			cpm_ins_loaded = false;
			cpm_ins.Show();
			request_fb_cpm_ins ();
		}
		else
		{
			//start loading
			request_fb_cpm_ins();
			this.gameObject.SendMessage("rotate_ads");
		}
	}
	public void request_fb_cpm_ins(){
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
			return;
		}
		if (ads_calling.ads_removed == true || PlayerPrefs.GetInt ("ads_removed") == 1) {
			return;
		}
		if (cpm_ins_loaded==false) {
			cpm_ins.LoadAd ();
		}
	}
	public void show_fb_fill_ins(){
		if (ads_calling.ads_removed == true || PlayerPrefs.GetInt ("ads_removed") == 1) {
			return;
		}
		
		if (fill_ins_loaded) {
			fill_ins_loaded = false;
			this.fill_ins.Show();
			request_fb_fill_ins ();
		}
		else
		{
			//start loading
			request_fb_fill_ins();
			this.gameObject.SendMessage("rotate_ads");
		}
	}
	public void request_fb_fill_ins(){
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
			return;
		}
		if (ads_calling.ads_removed == true || PlayerPrefs.GetInt ("ads_removed") == 1) {
			return;
		}
		this.fill_ins.LoadAd();
	}

	IEnumerator init_ads()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			yield return new WaitForSeconds (0.1f);
		}
		if (Application.platform != RuntimePlatform.WindowsEditor) {
			// Create the interstitial unit with a placement ID (generate your own on the Facebook app settings).
			// Use different ID for each ad placement in your app.
			this.cpm_ins = new AudienceNetwork.InterstitialAd (this.fb_ins_cpm);

			// Set delegates to get notified on changes or when the user interacts with the ad.
			this.cpm_ins.Register (this.gameObject);
			this.cpm_ins.InterstitialAdDidLoad = delegate() {
				this.cpm_ins_loaded = true;
				this.cpm_ins_status = "loaded";

			};
			this.cpm_ins.InterstitialAdDidFailWithError = delegate(string error) {
				counter++;
				this.cpm_ins_status = "loading_error-" + counter;
			};
			this.cpm_ins.InterstitialAdWillLogImpression = delegate() {
				this.cpm_ins_status = "impression_logged";
				this.cpm_ins_loaded = false;
				Invoke ("request_fb_cpm_ins", 0.1f);
			};
			this.cpm_ins.InterstitialAdDidClick = delegate() {
				this.cpm_ins_status = "clicked";

			};

			// Initiate the request to load the ad.

			request_fb_cpm_ins ();
			yield return new WaitForSeconds (0.25f);
			this.fill_ins = new AudienceNetwork.InterstitialAd (this.fb_ins_fill);

			// Set delegates to get notified on changes or when the user interacts with the ad.
			this.fill_ins.Register (this.gameObject);
			this.fill_ins.InterstitialAdDidLoad = delegate() {
				this.fill_ins_loaded = true;
				this.fill_ins_status = "loaded";

			};
			this.fill_ins.InterstitialAdDidFailWithError = delegate(string error) {
				counter++;
				this.fill_ins_status = "loading_error-" + counter;
			};
			this.fill_ins.InterstitialAdWillLogImpression = delegate() {
				this.cpm_ins_status = "impression_logged";
				this.fill_ins_loaded = false;
				Invoke ("request_fb_fill_ins", 0.1f);
			};
			this.fill_ins.InterstitialAdDidClick = delegate() {
				this.fill_ins_status = "clicked";

			};

			// Initiate the request to load the ad.
			request_fb_fill_ins ();

		}
	}

	void OnDestroy ()
	{
		// Dispose of interstitial ad when the scene is destroyed
		if (this.interstitialAd != null) {
			this.interstitialAd.Dispose ();
		}
		if (this.cpm_ins != null) {
			this.cpm_ins.Dispose ();
		}
		if (this.fill_ins != null) {
			this.fill_ins.Dispose ();
		}
		Debug.Log ("InterstitialAdTest was destroyed!");
	}
}
