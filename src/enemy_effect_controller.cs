using UnityEngine;
using System.Collections;

public class enemy_effect_controller : MonoBehaviour {

	public GameObject fade_in_object;

	private GameObject player_obj;
	private MouseLook touch_script;
	private curve_fadeout_image fade_inout_script;

	private Animation enemy_anim;

	// Use this for initialization
	void Start () {
		player_obj = GameObject.FindGameObjectWithTag("Player");
		touch_script = player_obj.GetComponent<MouseLook>();
		fade_inout_script = fade_in_object.GetComponent<curve_fadeout_image>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// to start the effect with fade-in, off control, look at the enemy, 
	// trigger to enemy to head towards player for detroying it
	public void start_the_effect(Animation anim_received){
		enemy_anim = anim_received;

		// re-activate the fade-in object
		fade_in_object.SetActive(true);

		player_obj.transform.LookAt(enemy_anim.transform.position);

		touch_script.enabled = false;
		Time.timeScale = 0.2f;
		StartCoroutine(Wait_for_effect_disable());
	}

	// wait for the fade-in to finish, then let the enemy destroy the player and hide the gun
	IEnumerator Wait_for_effect_disable(){
		while(fade_inout_script.incrementStep < 1) {
			yield return null;
		}
		enemy_anim.transform.root.gameObject.SendMessage("start_killing_player");
		player_obj.SendMessage("hide_gun");
	}	
}
