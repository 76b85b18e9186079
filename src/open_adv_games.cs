/*
 * Opens the store page for an app id: the Android store listing on Android and Windows players,
 * the iOS store on iPhone, and nothing elsewhere.
 */
using UnityEngine;

public class open_adv_games : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	public void open_link (string pkg_id) {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id="+pkg_id);
		} else if(Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL ("itms-apps://itunes.apple.com/app/id"+pkg_id);
		}
	}
}
