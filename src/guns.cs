/*
 * Keeps a saved locked or unlocked flag for one weapon and switches its locked and unlocked
 * display objects to match each time it is enabled. On first run weapon 1 starts unlocked and all
 * others locked; buying a weapon writes 1 under the same weapons_unlocked_<n> key.
 */
using UnityEngine;

public class guns : MonoBehaviour {

	public GameObject locked_obj;
	public GameObject unlocked_obj;
	string weapon_string;
	public int this_weapon_no = 1;
	int max_upgrade_limit = 5;

	void Awake(){
		weapon_string = this_weapon_no.ToString();
		set_player_prefs();
	}

	// Use this for initialization
	void Start () {	
	}

	void OnEnable(){
		activate_lock_unlock();
	}

	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey("weapons_unlocked_"+weapon_string)){
			if(this_weapon_no == 1){
				PlayerPrefs.SetInt("weapons_unlocked_"+weapon_string,1);
			}else{
				PlayerPrefs.SetInt("weapons_unlocked_"+weapon_string,0);
			}
		}
	}

	public void activate_lock_unlock(){
		// Only 0 counts as locked; any other stored value shows the unlocked object.
		if(PlayerPrefs.GetInt("weapons_unlocked_"+weapon_string) == 0){
			locked_obj.SetActive(true);
			unlocked_obj.SetActive(false);
		}else{
			locked_obj.SetActive(false);
			unlocked_obj.SetActive(true);
		}
	}
}
