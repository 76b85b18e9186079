/*
 * Exposes one scene-wide game_data through the Singleton base and keeps the first weapon selection
 * in PlayerPrefs under weapon_sel_1.
 */
using UnityEngine;

public class game_data : Singleton<game_data> {

	public static game_data Instance
	{
		get 
		{
			return mInstance as game_data;
		}
		set
		{
			mInstance = value;
		}
	}
	
	
	public int ist_clip_size = 1;
	public int ist_damage = 1;
	public int zoom = 1;
	
	void Start () {
	
	}
	
	
	
	public int get_ist_weapon_no(){
		// The default of 1 is written on the first read, so later reads return 1 even before
		// set_ist_weapon_no is called.
		if(!PlayerPrefs.HasKey("weapon_sel_1")){
			PlayerPrefs.SetInt("weapon_sel_1", 1);
		}
		
		return PlayerPrefs.GetInt("weapon_sel_1");
	}
	
	public void set_ist_weapon_no(int weapon_number){
		
		PlayerPrefs.SetInt("weapon_sel_1", weapon_number);
		
	}
	
}
