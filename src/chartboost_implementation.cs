/*
 * Caches and shows Chartboost interstitial and rewarded video ads at the default location, and
 * requests a new one after each show or failed check so the next is ready. Start registers the
 * reward-completion callback and caches both ad types, and every scene load caches them again.
 * When a rewarded video finishes, the callback passes the news to this object's other scripts by
 * sending the message ad_the_reward.
 */
using UnityEngine;
using ChartboostSDK;

public class chartboost_implementation : MonoBehaviour {
	int counter = 0;

	void Start () {
		//chartboost callbacks
		SetupDelegates();

		//cache the first interstitial
		Chartboost.cacheInterstitial(CBLocation.Default);

		//cache the first incentivized
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}

	void OnLevelWasLoaded(int level){
		//cache the first interstitial
		Chartboost.cacheInterstitial(CBLocation.Default);

		//cache the first incentivized
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}
	
	public void request_CB_ins(){
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	public void show_CB_ins(){
		if(Chartboost.hasInterstitial(CBLocation.Default)){
			Chartboost.showInterstitial(CBLocation.Default);
			request_CB_ins();
		}else{
			request_CB_ins();
			gameObject.SendMessage("rotate_ads");
			if(Chartboost.hasRewardedVideo(CBLocation.Default)){
				Chartboost.showRewardedVideo(CBLocation.Default);
			}
		}
	}

	public void request_CB_reward_video(){
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}
	
	public void show_CB_reward_video(){
		if(Chartboost.hasRewardedVideo(CBLocation.Default)){
			Chartboost.showRewardedVideo(CBLocation.Default);
			// Caching right after a show keeps another video on the way; with none ready, a
			// request is made so a later call can find one.
			request_CB_reward_video();
		}else{request_CB_reward_video();}
	}

	/// <summary>
	/// A missing video is requested first, then the cache is checked again, so this returns true
	/// only if a video is cached at that second check.
	/// </summary>
	public bool is_reward_avail(){
		if(!Chartboost.hasRewardedVideo(CBLocation.Default)){request_CB_reward_video();}
		return Chartboost.hasRewardedVideo(CBLocation.Default);
	}

	/// <summary>
	/// Each run of Start adds one more handler with +=, and nothing here removes it.
	/// </summary>
	private void SetupDelegates() {
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	} 

	private void didCompleteRewardedVideo(CBLocation location, int reward) {
		gameObject.SendMessage ("ad_the_reward");
	}
}
