/*
 * Runs the clip-size upgrade row for one weapon. On first run it stores a starting level under
 * weapon_<n>_clipsize, and on each enable it lights that many level blips and shows the price of
 * the next level, or hides the upgrade button at the maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class clip_size_controller : MonoBehaviour {

	public Text upgrade_price_text;
	public GameObject upgrade_btn;
	public GameObject[] blips;
	public int[] upgrade_prices;

	string weapon_name;
	public int weapon_number = 1;
	public int initial_value = 1;
	public int final_value = 3;

	void Awake(){
		weapon_name = weapon_number.ToString();
		set_player_prefs();
	}
	
	void Start () {
	}

	void OnEnable () {
		activate_blips();
	}

	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey("weapon_"+weapon_name+"_clipsize")){
			PlayerPrefs.SetInt("weapon_"+weapon_name+"_clipsize",initial_value);
		}
	}

	/// <summary>
	/// upgrade_prices is indexed by the next level, so it needs final_value + 1 entries; level 1 of
	/// max 3 shows upgrade_prices[2].
	/// </summary>
	public void activate_blips(){
		int this_val = PlayerPrefs.GetInt("weapon_"+weapon_name+"_clipsize");
		for(int i=1;i<blips.Length;i++){
			if(i <= this_val){blips[i].SetActive(true);}else{blips[i].SetActive(false);}
		}
		if(this_val < final_value){
			upgrade_btn.SetActive(true);
			this_val++;
			upgrade_price_text.text = upgrade_prices[this_val].ToString();
		}else{upgrade_btn.SetActive(false);upgrade_price_text.text = string.Empty;}

	}
}
