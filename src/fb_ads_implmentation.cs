using UnityEngine;



public class fb_ads_implmentation : MonoBehaviour
{
	private AudienceNetwork.AdView adView;
	private int failed_attempt = 0;
	private bool showing;
	private int max_failed_attempt = 15;


	public string banner = string.Empty;
	private string status_of_banner = string.Empty;
	private string debug_information = string.Empty;

	private bool permit_banner = true;

	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if(Application.platform== RuntimePlatform.WindowsEditor)
		{
			return;
		}
		adView = new AudienceNetwork.AdView(this.banner, AudienceNetwork.AdSize.BANNER_HEIGHT_50);
		this.adView.Register(this.gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		this.adView.AdViewDidLoad = delegate()
		{

			this.status_of_banner = "loaded";
			//when loading show it
			if (permit_banner == true) { show_fb_banner (); }

		};
		this.adView.AdViewDidFailWithError = delegate(string error)
		{
			this.status_of_banner = "error";
			failed_attempt++;
			if (permit_banner == true && failed_attempt < max_failed_attempt) {
				Invoke ("request_fb_banner", 4f);
			}
			this.debug_information = "loading_failed-" + failed_attempt;

		};
		this.adView.AdViewWillLogImpression = delegate()
		{
			this.status_of_banner = "showing";
			this.showing = true;

		};
		this.adView.AdViewDidClick = delegate()
		{
			Debug.Log("Ad view clicked.");
		};

		// Initiate a request to load an ad.
		request_fb_banner ();
	}

	// Use this for initialization
	void Start ()
	{

	}

	void OnDestroy()
	{
		// Dispose of banner ad when the scene is destroyed
		if (this.adView)
		{
			this.adView.Dispose();
		}
		Debug.Log("AdViewTest was destroyed!");
	}

	public void request_fb_banner()
	{
		this.debug_information = "loading_request";
		this.adView.LoadAd();
	}

	public void remove_fb_banner()
	{
		CancelInvoke("request_fb_banner");
		this.adView.Dispose();
	}

	public void show_fb_banner()
	{
		this.adView.Show(AudienceNetwork.Utility.AdUtility.height() - 50);

	}

	public void admob_captured_banner()
	{
		this.remove_fb_banner ();
		permit_banner = false;
	}



}
