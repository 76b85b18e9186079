/*
 * Keeps should_show_ads in step with the ads_bought PlayerPrefs flag, set up in Awake, and adds
 * coins to the stored total, then notifies the screen of the loaded scene. The purchase callbacks
 * have empty bodies.
 */
using UnityEngine;

public class purchase_succeeded : MonoBehaviour {
	public static bool should_show_ads;
	private int scene_no;

	/// <summary>
	/// Unity passes the loaded scene's build index; scene_no stays 0 until a level loads while this
	/// object exists.
	/// </summary>
	void OnLevelWasLoaded(int level){
		scene_no = level;
	}

	void Awake(){
		set_ads_playerprefs ();
		check_should_show_ads ();
	}

	// Use this for initialization
	void Start () {
		
	}

	public void ads_purchased_CB(){
		
	}
		
	public void coins1PurchaseSuccessCb(){
	}


	public void coins2PurchaseSuccessCb(){
	}


	public void coins3PurchaseSuccessCb(){
	}


	public void coins4PurchaseSuccessCb(){
	}


	public void set_coins_value(int value){

		int total_coins = PlayerPrefs.GetInt("total_coins");
		total_coins += value;
		PlayerPrefs.SetInt("total_coins", total_coins);

		// Scene 0 notifies the main camera and scene 1 notifies the ingamegui object; any other
		// scene gets no notification.
		switch(scene_no){
			case 0:
				if(Camera.main != null){
					Camera.main.SendMessage("coins_increased");
				}else{
					print ("Camera not found");
				}
				break;
			case 1:
				if(GameObject.FindGameObjectWithTag("ingamegui") != null){

					GameObject gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
					gui_obj.SendMessage("coins_increased");
				}
				break;
		}
	}


	public void set_ads_playerprefs(){
		if(!PlayerPrefs.HasKey("ads_bought")){
			PlayerPrefs.SetInt("ads_bought", 0);
		}
	}


	public void check_should_show_ads(){
		// Only the value 1 turns ads off; the 0 written by set_ads_playerprefs, or any other
		// value, keeps them on.
		if(PlayerPrefs.GetInt("ads_bought") == 1){
			should_show_ads = false;
		}else {
			should_show_ads = true;
		}
	}
}
