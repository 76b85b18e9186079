/*
 * Hides the object it sits on: on Android when it is not a remove button and read_date.dev_release
 * is false, and in all cases once ads are removed, by static flag or saved preference. The checks
 * run at Start and again on every OnEnable.
 */
using UnityEngine;

public class can_enable : MonoBehaviour {
	
	private bool can_show;
	public bool is_remove_button;

	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		if(Application.platform==RuntimePlatform.Android && !is_remove_button && !read_date.dev_release){
			gameObject.SetActive(false);
		}
		
		if(ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1){
			gameObject.SetActive(false);
		}
		
	}

	void OnEnable(){

		if(Application.platform==RuntimePlatform.Android && !is_remove_button && !read_date.dev_release){
			gameObject.SetActive(false);
		}
		
		if(ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1){
			gameObject.SetActive(false);
		}
		
	}

	public void disable_obj(){
		// Only the ads-removed test is repeated here, so callers can hide the object right after
		// ads are removed.
		if(ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed")==1){
			gameObject.SetActive(false);
		}
	}

}
