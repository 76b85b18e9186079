/*
 * Initializes Unity Ads once at start with androidGameId and the testMode flag. The call is
 * skipped when the platform is unsupported or Unity Ads is already initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsInitializer : MonoBehaviour
{
	// We should only call Advertisement.Initialize once
	// Because Advertisement.Initialize must be called once,
	// this script can be on any GameObject
	
	[SerializeField] bool testMode=false;
	[SerializeField] string androidGameId = "YOUR_ANDROID_GAME_ID";
	[SerializeField] string iosGameId = "YOUR_IOS_GAME_ID";
	// Use this for initialization
	void Start()
	{
		// Note, this sample doesn't verify that the platform is supported. You
		// should surround Unity Ads code with appropriate #ifdef directives,
		// or other harness code to ensure the code is usable on the intended
		// platform.
		string gameId = androidGameId;
        // The isInitialized check stops a second Initialize if this component runs again or sits
        // on more than one object.
        if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize (gameId, testMode);
		}
	}
}
