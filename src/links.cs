/*
 * Fills the static store links other scripts read. Awake chooses them from the plate_form
 * inspector value, and iPhone builds switch to App Store ids. remote_more_games may later
 * overwrite more_games_link1 with downloaded text.
 */
using UnityEngine;

public class links : MonoBehaviour {
	public game_for plate_form;
	public static string rate_us_link =string.Empty;
	private string android_app_link="https://play.google.com/store/apps/details?id=com.example.strikegame";
	public string ios_rate_app="YOUR_IOS_APP_ID";
	public string ios_more_app="YOUR_IOS_APP_ID";
	
	public static string privacy_link="https://sites.google.com/view/examplestudio";
	public static string fb_link ="https://web.facebook.com/ExampleStudio/";
	
	public static string more_games_link =string.Empty;
	private string android_more_games="https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string more_games_link1 ="https://play.google.com/store/apps/developer?id=Example+Studio";
	
	private string amazon_app_link="amzn://apps/android?p=com.example.othergame";
	private string amazon_more_games="amzn://apps/android?p=com.example.othergame&showAll=1";
	
	
	void Awake () {
		
		if(plate_form==game_for.android)
		{
		   rate_us_link = android_app_link;
	       more_games_link=android_more_games;
		   // Only the android choice updates more_games_link1; with amazon it keeps its current
		   // value.
		   more_games_link1=android_more_games;
		}
		else
		{
		   rate_us_link = amazon_app_link;
	       more_games_link=amazon_more_games;
		}
		if(Application.platform== RuntimePlatform.IPhonePlayer)
		{
		 // The inspector ids are appended to a fixed App Store prefix, overriding the values set
		 // above.
		 rate_us_link = "itms-apps://itunes.apple.com/app/id"+ios_rate_app;
		 more_games_link = "itms-apps://itunes.apple.com/app/id"+ios_more_app;
		 more_games_link1 = "itms-apps://itunes.apple.com/app/id"+ios_more_app;

        }
		
	}

	/// <summary>
	/// Sets rate_us_link and more_games_link again from plate_form alone, after all Awake calls
	/// have run; iPhone builds keep the App Store links that Awake set.
	/// </summary>
	void Start () {
		if(Application.platform== RuntimePlatform.IPhonePlayer) return;

		if (plate_form == game_for.android) 
		{
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		}
		else
		{
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
	}

	public enum game_for
	{
		android,
		amazon
	}

}
