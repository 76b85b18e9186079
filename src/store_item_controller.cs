/*
 * Keeps the counts of purchasable items in PlayerPrefs and spends them: an air strike spawns a jet
 * near the player, and a medic kit is passed on to the player object. Awake seeds defaults; Start
 * loads the counts and shows them in the InGameGUI. Each change is saved and pushed to the GUI
 * again.
 */
using UnityEngine;

public class store_item_controller : MonoBehaviour {

	GameObject player;
	InGameGUI gui_script; 
	int air_strike_count=0;
	int medic_pack_count=0; 
	int shield_count=0;  
	public GameObject jet;
	bool can_bombar;


	void Awake () {
		// Runs in Awake, so a first launch has one air strike, one medic pack and no shields
		// before Start reads them.
		set_player_prefs();
	}
	
	// Use this for initialization
	void Start () {

		calculate_variable_values();
		gui_script=GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		set_gui_values();
		can_bombar=true;
		if(GameObject.FindGameObjectWithTag("Player")){
			player=GameObject.FindGameObjectWithTag("Player");
		}
	}
	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey("air_strike_count")){
			PlayerPrefs.SetInt("air_strike_count",1);
		}
		if(!PlayerPrefs.HasKey("medic_pack_count")){
			PlayerPrefs.SetInt("medic_pack_count",1);
		}
		if(!PlayerPrefs.HasKey("shield_count")){
			PlayerPrefs.SetInt("shield_count",0);
		}
	}

	public void calculate_variable_values(){
		air_strike_count=PlayerPrefs.GetInt("air_strike_count");
		medic_pack_count=PlayerPrefs.GetInt("medic_pack_count");
		shield_count=PlayerPrefs.GetInt("shield_count");
	
		// In Start this runs before gui_script is found, so the GUI update is skipped there and
		// Start calls set_gui_values itself.
		if(gui_script!=null){
			set_gui_values();
		}
	}

	public void set_gui_values(){
		
		gui_script.set_items_gui_values(air_strike_count,medic_pack_count,shield_count);
	}

	public void bombard_enemies(){
		if(air_strike_count>0){
			
			Vector3 player_pos=Vector3.zero;
			// Falls back to the main camera, then to the world origin, when no Player-tagged
			// object exists.
			if(GameObject.FindGameObjectWithTag("Player")!=null){
				player_pos=GameObject.FindGameObjectWithTag("Player").transform.position; 
			}else if(Camera.main!=null){
				player_pos=Camera.main.transform.position;
			}
			GameObject temp_obj;
			// The jet spawns 10 units along negative x and 2 units below the target, turned to
			// face it.
			temp_obj=Instantiate(jet,new Vector3(player_pos.x-10,player_pos.y-2,player_pos.z),Quaternion.identity);
			temp_obj.transform.LookAt(player_pos);

			consume_air_strike();	
		}
	}

	public void consume_air_strike(){
		if(air_strike_count>0){
			air_strike_count--;	
			PlayerPrefs.SetInt("air_strike_count",air_strike_count);
		}
		
		set_gui_values();
	}

	public void use_medic_kit(){
		// Nothing is used up when no player was found in Start.
		if(player!=null && medic_pack_count>0){
			player.SendMessage("use_medic_kit");
			medic_pack_count--;
			PlayerPrefs.SetInt("medic_pack_count",medic_pack_count);
			set_gui_values();
		}
	}
	

}
