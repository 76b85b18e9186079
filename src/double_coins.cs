/*
 * Shows or hides its own button object on Android and iOS, depending on whether ads_calling
 * reports a rewarded video ready. Pressing it requests the reward and hides the button.
 * unity_ads_calling triggers a fresh check through the double_coins tag after showing a rotation
 * ad.
 */
using UnityEngine;

public class double_coins : MonoBehaviour {

	private ads_calling unity_ads_script;


	void Start () 
	{
		unity_ads_script =FindObjectOfType(typeof(ads_calling)) as ads_calling;
		if(Application.platform== RuntimePlatform.Android || Application.platform== RuntimePlatform.IPhonePlayer)
		{
			unity_ads_script =FindObjectOfType(typeof(ads_calling)) as ads_calling;
			bool ad_avail  = unity_ads_script.is_reward_avail();
			if(ad_avail) gameObject.SetActive(true);
			else gameObject.SetActive(false);
		}
    }
	// Update is called once per frame
	void Update () {
	
	}
	public void check_again_for_ad_avail()
	{
		if(Application.platform== RuntimePlatform.Android || Application.platform== RuntimePlatform.IPhonePlayer)
		{
			unity_ads_script =FindObjectOfType(typeof(ads_calling)) as ads_calling;
			bool ad_avail  = unity_ads_script.is_reward_avail();
			if(ad_avail) gameObject.SetActive(true);
			else gameObject.SetActive(false);
		}
	}

    public void double_coins_pressed()
	{
		unity_ads_script.show_reward();
		gameObject.SetActive(false);
	}
	
	
}
