/*
 * Test helper that logs the weapon values held in game_data at start and draws on-screen buttons
 * to open the weapon selection menu or load one of two scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class test_weapon_selection : MonoBehaviour {

	public GameObject weapon_sel_menu;

	// Use this for initialization
	void Start () {
		print("Weapon no = " + game_data.Instance.get_ist_weapon_no());
		print("clip size = " + game_data.Instance.ist_clip_size);
		print("damage = " + game_data.Instance.ist_damage);
		print("zoom = " + game_data.Instance.zoom);
	}

	void OnGUI () {
		// No buttons are drawn while the static is_weapon_selection flag is true.
		if(weapon_selection.is_weapon_selection){return;}
		if(GUI.Button(new Rect(0,0,100,100),"select_weapon_selection")){
			weapon_sel_menu.SetActive(true);
		}
		if(GUI.Button(new Rect(0,300-150,100,100),"load_prev scene")){
			SceneManager.LoadScene("weapon_selection");
		}
		if(GUI.Button(new Rect(0,300-50,100,100),"next scene")){
			SceneManager.LoadScene("test_weapon_selection");
		}
	}
}
