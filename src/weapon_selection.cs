/*
 * Controls the weapon selection menu. On enable it shows the coin total, shows the weapon stored
 * in game_data and copies that weapon's saved clip size, damage and zoom into game_data. The next
 * and previous buttons cycle the shown gun through 1 to total_weapons, and buy_weapon spends coins
 * to unlock and select it. Next and back hand control to the store or level panel. Slot 0 of guns
 * is never used.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour {
	public static bool is_weapon_selection = false;
	int current_weapon;
	int total_weapons = 3;
	public GameObject[] guns;
	public Text total_coins_text;
	public GameObject not_enough_coinobj;
	public GameObject level_sel_panel;
	public GameObject store_panel;

	void Awake(){
	}

	void OnEnable () {
		show_total_coins();
		activate_weapon();
		set_game_data_values();
	}

	/// <summary>
	/// Hides every gun but the stored one and sets current_weapon, which set_game_data_values
	/// reads, so OnEnable must call this first.
	/// </summary>
	public void activate_weapon(){
		int this_weapon = game_data.Instance.get_ist_weapon_no();
		for(int i=1;i<guns.Length;i++){
			if(i == this_weapon || (i == 1 && (this_weapon < 1 || this_weapon >= guns.Length))){
				if(this_weapon >= 1 && this_weapon < guns.Length){
					guns[this_weapon].SetActive(true);
				}else{
					this_weapon = 1;
					guns[this_weapon].SetActive(true);
					print("guns number is wrongly selected");
				}
			}else{
				guns[i].SetActive(false);
			}
		}
		current_weapon = this_weapon;
	}

	public void disable_all(){
		for(int i=1;i<guns.Length;i++){
			if(guns[i]!= null){
				guns[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Wraps from the last weapon back to 1, so with total_weapons 3 the sequence runs 3 then 1;
	/// guns needs at least total_weapons + 1 slots.
	/// </summary>
	public void next_weapon_btn_click(){
		guns[current_weapon].SetActive(false);
		current_weapon++;
		if(current_weapon > total_weapons){
			current_weapon = 1;
		}
		guns[current_weapon].SetActive(true);
		Camera.main.SendMessage("Click");
	}

	/// <summary>
	/// Wraps from 1 back to total_weapons, so 1 goes to 3.
	/// </summary>
	public void prev_weapon_btn_click(){
		guns[current_weapon].SetActive(false);
		current_weapon--;
		if(current_weapon <= 0){
			current_weapon = total_weapons;
		}
		guns[current_weapon].SetActive(true);
		Camera.main.SendMessage("Click");
	}

	public void show_total_coins(){
		// Delegates to the first show_values component found in the scene.
		show_values show_values_script = FindObjectOfType(typeof(show_values)) as show_values;
		show_values_script.show();
	}

	/// <summary>
	/// The price is parsed from the given label. On success the shown gun is unlocked, stored as
	/// the chosen weapon and redrawn, then the coins are deducted and the total refreshed.
	/// </summary>
	public void buy_weapon(Text coins_req){
		int total_val = PlayerPrefs.GetInt("total_coins",0) ;
		int price = int.Parse(coins_req.text);
		if(total_val >= price){
			PlayerPrefs.SetInt("weapons_unlocked_"+current_weapon.ToString(),1);
			game_data.Instance.set_ist_weapon_no(current_weapon);
			disable_all();
			activate_weapon();
			total_val = total_val - price;
			PlayerPrefs.SetInt("total_coins",total_val);
			show_total_coins();
		}else{
			if(not_enough_coinobj != null){
				not_enough_coinobj.SetActive(true);
			}
		}
		Camera.main.SendMessage("Click");
	}

	public void set_game_data_values(){
		game_data.Instance.set_ist_weapon_no(current_weapon);
		game_data.Instance.ist_clip_size = PlayerPrefs.GetInt("weapon_"+current_weapon.ToString()+"_clipsize");
		game_data.Instance.ist_damage = PlayerPrefs.GetInt("weapon_"+current_weapon.ToString()+"_damage");
		game_data.Instance.zoom = PlayerPrefs.GetInt("weapon_"+current_weapon.ToString()+"_zoom");
	}

	/// <summary>
	/// Saving first makes game_data match the gun that was shown when the store opens.
	/// </summary>
	public void next_pressed(){
		set_game_data_values();
		gameObject.SetActive(false);
		store_panel.SetActive(true);
		Camera.main.SendMessage("Click");
	}

	public void back_pressed(){
		gameObject.SetActive(false);
		level_sel_panel.SetActive(true);
		Camera.main.SendMessage("Click");
	}

	public void rate_us_pressed(){
		Application.OpenURL(links.rate_us_link);
		Camera.main.SendMessage("Click");
	}
}
