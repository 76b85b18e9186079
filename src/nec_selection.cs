/*
 * Runs the coin-pack store panel. It fills the pack coin and price labels from inspector arrays
 * and asks the ads object to report coin values. Each buy button first sends this GameObject to
 * the ads object as the callback target, then requests the matching cash pack. ok_pressed hides
 * the panel, and also the advert panel when the main menu is showing.
 */
using UnityEngine;

using UnityEngine.UI;
public class nec_selection : MonoBehaviour {
	public GameObject adv_panel;
	public GameObject main_menu_panel;
	public int[] coins_count;
	public string[] buy_prices;
	public Text[] pack_coins_text_fields;
	public Text[] pack_price_text_fields;
	public static int pack_one_coins;
	private GameObject prev_panel;
	private GameObject ads_obj;
	/// <summary>
	/// assign_values runs in both Awake and Start; each run repeats the ads lookup, so a failure in
	/// Awake can still succeed in Start.
	/// </summary>
	void Start () {
		assign_values ();
		ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
	}
	void Awake(){
		assign_values ();
	}
	public void ok_pressed(){
		if(main_menu_panel!=null && main_menu_panel.activeInHierarchy && adv_panel!=null){
			adv_panel.SetActive(false);
		}
		gameObject.SetActive (false);
		}
	public void set_prev_panel(GameObject setter_obj){
		prev_panel=setter_obj;
	}
	public void buy_coins_pack_one(){
		Debug.Log ("pack one");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			// The callback target is registered before the purchase request, so the ads object
			// knows where to report this purchase.
			ads_obj.SendMessage("get_callback_gameobject",gameObject);
			ads_obj.SendMessage("buy_cash_pack_1");
		}		
	}

	public void buy_coins_pack_two(){
		Debug.Log ("pack two");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage("get_callback_gameobject",gameObject);
			ads_obj.SendMessage("buy_cash_pack_2");
		}
	}

	public void buy_coins_pack_three(){
		Debug.Log ("pack three");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage("get_callback_gameobject",gameObject);
			ads_obj.SendMessage("buy_cash_pack_3");
		}
	}

	public void buy_coins_pack_fourth(){
		Debug.Log ("pack fourth");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage("get_callback_gameobject",gameObject);
			ads_obj.SendMessage("buy_cash_pack_4");
		}
	}

	public void buy_coins_pack_fifth(){	
		Debug.Log ("pack fifth");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage("get_callback_gameobject",gameObject);
			ads_obj.SendMessage("buy_cash_pack_5");
		}
	}

	public void buy_coins_pack_sixth(){
		Debug.Log ("pack sixth");
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage("get_callback_gameobject",gameObject);
			ads_obj.SendMessage("buy_cash_pack_6");
		}
	}
	public void assign_values(){
		// The coins_count and buy_prices arrays must be at least as long as their label arrays,
		// since both are indexed by the label index.
		for(int i=0;i<pack_coins_text_fields.Length;i++){
			pack_coins_text_fields[i].text=coins_count[i].ToString();
		}	
		for(int i=0;i<pack_price_text_fields.Length;i++){
			pack_price_text_fields[i].text=buy_prices[i].ToString();
		}	

		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage("get_values_of_coins");
		}
	}
}
