/*
 * Runs the shop panel. Each buy reads the price and any quantity from the purchase_meta on the
 * clicked button and checks the coin balance in PlayerPrefs. It then either writes back the new
 * balance and item count, or opens nec_panel when coins are short. After any change,
 * get_count_of_items reloads the counts and redraws every show_values. Start picks the mode: if a
 * Player-tagged object exists, the game is paused while the panel is open and the play and back
 * buttons return to prev_panel. In that mode set_prev_panel must have been called first, since
 * prev_panel is set nowhere else.
 */
using UnityEngine;
using UnityEngine.UI;

public class store_selection : MonoBehaviour {
	public GameObject weapon_sel_panel;
	public GameObject nec_panel;
	public GameObject loading_panel;
	public Text total_coins_label;

	/// <summary>
	/// Set only through prev_panel_rec and read by back_pressed outside gameplay.
	/// </summary>
	private GameObject prev_panel_for_header;
	/// <summary>
	/// Set once in Start and never cleared, so the mode holds for the object's lifetime.
	/// </summary>
	private bool is_game_play;
	private int total_coins;
	private int total_medi_pack;
	private int total_air_strike_pack;
	private GameObject prev_panel;

	void Start () {
		if(GameObject.FindGameObjectWithTag("Player") != null){
			is_game_play = true;
		}
		get_count_of_items();
		// Unity runs OnEnable before Start, so the first OnEnable still sees is_game_play as false
		// and the pause has to happen here.
		if(true == is_game_play){
			Time.timeScale = 0;
		}
	}

	void OnEnable(){
		if(true == is_game_play){
			Time.timeScale = 0;
		}
		get_count_of_items();
	}

	void OnDisable(){
		// Restores normal time on every disable, in either mode.
		Time.timeScale = 1;
	}

	public void play_btn_pressed(){
		if(true == is_game_play){
			GameManager game_manager = FindObjectOfType(typeof(GameManager)) as GameManager;
			// Once the game has ended, the panel goes on to loading instead of back to the
			// previous panel.
			if(true == game_manager.is_game_ended()){
				gameObject.SetActive(false);
				loading_panel.SetActive(true);
				loading_panel.SendMessage("start_loading_loaded");
			} else {
				prev_panel.SetActive(true);
				gameObject.SetActive(false);
			}
		} else {
			loading_panel.SetActive(true);
			loading_panel.SendMessage("start_loading","1");
			gameObject.SetActive(false);
		}
		Camera.main.SendMessage("Click");
	}

	public void buy_medic_pack(GameObject obj_clicked){
		purchase_meta rec = obj_clicked.GetComponent<purchase_meta>();
		int number_of_items_to_add = rec.number_of_items;
		int price_of_items = rec.price;

		// The balance is reread before the check. For example, with 500 coins and a price of 300,
		// 200 is stored and the pack count grows by number_of_items.
		total_coins = PlayerPrefs.GetInt("total_coins");

		if(total_coins >= price_of_items){
			total_coins = total_coins - price_of_items;
			PlayerPrefs.SetInt("total_coins",total_coins);
			// Adds to the count loaded by the last get_count_of_items.
			total_medi_pack = total_medi_pack + number_of_items_to_add;
			PlayerPrefs.SetInt("medic_pack_count",total_medi_pack);
			get_count_of_items();
		} else {
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",gameObject);
		}

		Camera.main.SendMessage("Click");
	}

	public void buy_air_strike_pack(GameObject obj_clicked){
		purchase_meta rec = obj_clicked.GetComponent<purchase_meta>();
		int number_of_items_to_add = rec.number_of_items;
		int price_of_items = rec.price;

		total_coins = PlayerPrefs.GetInt("total_coins");

		if(total_coins >= price_of_items){
			total_coins = total_coins - price_of_items;
			PlayerPrefs.SetInt("total_coins",total_coins);
			total_air_strike_pack = total_air_strike_pack + number_of_items_to_add;
			PlayerPrefs.SetInt("air_strike_count",total_air_strike_pack);
			get_count_of_items();
		} else {
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",gameObject);
		}

		Camera.main.SendMessage("Click");
	}

	public void buy_armour_pack(GameObject obj_clicked){
		purchase_meta rec = obj_clicked.GetComponent<purchase_meta>();
		// Always 0, so every armour purchase selects armour 0 and marks it equipped.
		int armour_index = 0;
		int price_of_items = rec.price;
		total_coins = PlayerPrefs.GetInt("total_coins");
		if(total_coins >= price_of_items){
			total_coins = total_coins - price_of_items;
			PlayerPrefs.SetInt("total_coins",total_coins);
			PlayerPrefs.SetInt("armour_selected",armour_index);
			PlayerPrefs.SetInt("armour_equipped",1);
			get_count_of_items();
		} else {
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",gameObject);
		}

		Camera.main.SendMessage("Click");
	}

	public void back_pressed(){
		if(true == is_game_play){
			prev_panel.SetActive(true);
			gameObject.SetActive(false);
		} else if(null != prev_panel_for_header){
			// The header panel is restored only if it is still active in the hierarchy; otherwise
			// weapon selection is shown.
			if(true == prev_panel_for_header.activeInHierarchy){
				prev_panel_for_header.SetActive(true);
				gameObject.SetActive(false);
			} else {
				weapon_sel_panel.SetActive(true);
				gameObject.SetActive(false);
			}
		} else {
			weapon_sel_panel.SetActive(true);
			gameObject.SetActive(false);
		}
		Camera.main.SendMessage("Click");
	}

	/// <summary>
	/// Reloads all counts from PlayerPrefs, where missing keys read as 0, then asks every
	/// show_values in the scene to redraw.
	/// </summary>
	public void get_count_of_items(){
		total_coins = PlayerPrefs.GetInt("total_coins");
		total_medi_pack = PlayerPrefs.GetInt("medic_pack_count");
		total_air_strike_pack = PlayerPrefs.GetInt("air_strike_count");

		show_values[] show_values_scripts = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values rec in show_values_scripts){
			rec.show();
		}

		// The store_item_controller is looked up only during gameplay.
		if(true == is_game_play){
		store_item_controller store_item_script = FindObjectOfType(typeof(store_item_controller)) as store_item_controller;
		store_item_script.calculate_variable_values();
		}

	}

	public void set_prev_panel(GameObject obj){
		prev_panel = obj;
	}

	public void prev_panel_rec(GameObject obj){
		prev_panel_for_header = obj;
	}

	public void open_nec_panel(){
		nec_panel.SetActive(true);
	}
}
