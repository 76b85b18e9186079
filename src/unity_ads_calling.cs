/*
 * Wraps Unity Ads for two paths. show_untiy_ad is one step in ads_calling's rotation and hands off
 * to rotate_ads when nothing is ready. show_ad plays the rewardedVideo placement and sends
 * ad_the_reward only when the video is finished, not skipped or failed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class unity_ads_calling : MonoBehaviour {

	private string zoneId="rewardedVideo";
	/// <summary>
	/// Used only in the log message; the coins themselves are added through ad_the_reward.
	/// </summary>
	private int rewardQty = 250;
	void Start () {
	
	}
	
	public void show_untiy_ad()
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        if (Advertisement.IsReady()) {
			Advertisement.Show();
			// After a rotation ad starts, the double-coins button checks again whether a reward is
			// available and hides itself if not.
			if(GameObject.FindGameObjectWithTag("double_coins")!=null)
			{
				GameObject.FindGameObjectWithTag("double_coins").SendMessage("check_again_for_ad_avail");
			}
		} else {
			gameObject.SendMessage("rotate_ads");
		}
   }
	private void HandleShowResult(ShowResult result)
	{
		switch(result)
		{
case ShowResult.Finished:
			Debug.Log("Video completed. User rewarded " + rewardQty + " credits.");
				// Reward the user for watching the ad to completion.
				gameObject.SendMessage("ad_the_reward");
			break;
case ShowResult.Skipped:
				break;
case ShowResult.Failed:
				break;
		}
		
	}

	public void show_ad()
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(zoneId,options);
	}
	public bool is_ad_available()
	{
        if (ads_calling.ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return false;
        }

        if (Advertisement.IsReady(zoneId)) return true;
		else return false;
	}
}
