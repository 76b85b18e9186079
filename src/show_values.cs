/*
 * Writes one saved counter into a Text whenever the object starts or is enabled. The counter is
 * chosen by the inspector type: coins, medic packs or air strikes.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {
	public enum value_type
	{
		coins,
		stars,
		medic,
		airstrike
	}
	public value_type type;	
	int coins_count;
	int medic;
	int airstrike;
	public Text text;
	int total_str;
	/// <summary>
	/// Values are cached here, but show reads PlayerPrefs again anyway, so the display reflects the
	/// latest saved counts.
	/// </summary>
	void Awake(){
		coins_count = PlayerPrefs.GetInt("total_coins");
		airstrike=PlayerPrefs.GetInt("air_strike_count");
		medic=PlayerPrefs.GetInt("medic_pack_count");
	}
	// Use this for initialization
	void Start () {
		show ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable(){
		show ();
	}
	public void show(){
		if (type == value_type.coins) {
						coins_count = PlayerPrefs.GetInt ("total_coins");
			text.text=coins_count.ToString();
				} else if (type == value_type.airstrike) {
			airstrike=PlayerPrefs.GetInt("air_strike_count");
			text.text=airstrike.ToString();
				} else if (type == value_type.medic) {
			medic=PlayerPrefs.GetInt("medic_pack_count");
			text.text=medic.ToString();
				}else if(type==value_type.stars){
						text.text = total_str.ToString ();
				} else {
						Debug.Log ("select your type");
				}
	}
	/// <summary>
	/// All three values go into the same label, each replacing the one before, so the label ends up
	/// showing the coin total.
	/// </summary>
	public void show_all_values(){
				medic = PlayerPrefs.GetInt ("medic_pack_count");
				text.text = medic.ToString ();
				airstrike = PlayerPrefs.GetInt ("air_strike_count");
				text.text = airstrike.ToString ();
				coins_count = PlayerPrefs.GetInt ("total_coins");
				text.text = coins_count.ToString ();
		}
}
