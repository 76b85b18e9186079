/*
 * When custom_start runs, finds the main camera and, for levels 3 and below, spawns one hint per
 * object tagged enemy_soldier. Each hint starts at the camera position and is told its soldier
 * through get_enemy_obj. stop_help deactivates this object.
 */
using UnityEngine;

public class tut_manager : MonoBehaviour {

	private bool should_show_help;

	private GameObject main_camera_obj;
	
	public Texture2D circle_tex;
	public Rect circle_texR;
	
	public GameObject enemy_hint_obj;
	public void custom_start () {
		// Camera.main needs an enabled camera tagged MainCamera; the tag lookup can also find an
		// active object whose camera is disabled.
		if (Camera.main != null) {
			main_camera_obj = Camera.main.gameObject;
		}else{
		main_camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
		}

		if(GameManager.level_no <= 3){
			send_hint_effect();
		}
}
	
	public void stop_help(){
		should_show_help = false;
		
		gameObject.SetActive(false);
	
	}
	
	public void send_hint_effect(){
		GameObject[] soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		foreach (GameObject g in soldiers) {
			if(g != null){
				GameObject temp_obj = Instantiate(enemy_hint_obj, main_camera_obj.transform.position, Quaternion.identity);
				temp_obj.SendMessage("get_enemy_obj", g);

			}
				}

	}
}
