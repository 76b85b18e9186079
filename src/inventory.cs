/*
 * Runs the upgrade bar for one stat of one weapon, saved under weapon_<n>_<inventory_name>.
 * fill_bar draws the bar, shows the next level's price and remembers that level. upgrade_pressed
 * reads the price back from the text, charges total_coins, saves the level and asks the
 * Weapon_Selection menu to redraw the coin total. fill_bar must run first, as it does on enable,
 * or next_invent_no is still 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventory : MonoBehaviour {

	public string inventory_name;
	public Text upgrade_price_text;
	public GameObject upgrade_btn;
	public GameObject not_enough_coinobj;
	public int[] upgrade_prices;
	public Image bar_image;
	string weapon_name;
	int next_invent_no;
	public int weapon_number = 1;
	public int initial_value = 1;
	public int final_value = 3;

	void Awake(){
		string _weapon_number = weapon_number.ToString();
		weapon_name = "weapon_"+_weapon_number+"_"+inventory_name;
		set_player_prefs();
	}
	
	void Start () {	
	}

	void OnEnable () {
		fill_bar();
	}

	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey(weapon_name)){
			PlayerPrefs.SetInt(weapon_name,initial_value);
		}
	}

	public void upgrade_pressed(){
		int total_val = PlayerPrefs.GetInt("total_coins",0) ;
		// The button is hidden at max level, when the text is empty, so the parsed text is always
		// a price written by fill_bar.
		int price = int.Parse(upgrade_price_text.text);
		if(total_val >= price){
			PlayerPrefs.SetInt(weapon_name,next_invent_no);
			fill_bar();
			total_val = total_val - price;
			PlayerPrefs.SetInt("total_coins", total_val);
			GameObject _parent = transform.root.gameObject;
			// Find looks for a direct child named Weapon_Selection under the root of this
			// hierarchy.
			GameObject _weapon_sel_menu = _parent.transform.Find("Weapon_Selection").gameObject;
			_weapon_sel_menu.SendMessage("show_total_coins");
		}else{
			if(not_enough_coinobj != null){
				not_enough_coinobj.SetActive(true);
			}
		}
	}

	public void fill_bar(){
		int val = PlayerPrefs.GetInt(weapon_name);
		// Each level fills a fifth of the bar, so level 3 gives 0.6 and level 5 fills it.
		bar_image.fillAmount = (val) * 0.20f;
		if(val < final_value){
			upgrade_btn.SetActive(true);
			val++;
			upgrade_price_text.text = upgrade_prices[val].ToString();
		}else{upgrade_btn.SetActive(false);upgrade_price_text.text = string.Empty;}
		// Holds the level a purchase will save, one above the stored level, or the stored level
		// itself once at maximum.
		next_invent_no = val;
	}
}
