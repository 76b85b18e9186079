/*
 * Tracks the player's accumulated damage, shows a fading overlay after each hit, and reports
 * health to the object tagged ingamegui through health_changes. A hit counts only while can_damage
 * is true; the healed coroutine restores that flag after healed_time, which shrinks as the level
 * number grows. Damage of 12 or more cancels the cooldown so that it registers. Reaching 100 marks
 * the player dead and notifies the GUI and the main camera; kill_the_player spawns a ragdoll and
 * then forces a lethal hit.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour {

	private float overall_damage;
	private bool can_damage;
	private bool is_player_dead;

	private float r,g,b;
	private GameObject gui_obj;
	private int level_no;
	private float healed_time;

	public GUITexture damage_shower_texture;
	public GameObject scraths;
	public GameObject ingame_panel;
	public GameObject ragdol_player;

	private void Start () {	

		// A missing key reads as 0, which counts as armour 0. Armour gives negative starting
		// damage, so armour 2 starts at -(100+40) = -140 and allows 240 damage before death. One
		// charge of that armour's shield_ value is used, floored at 0, and the selection is reset
		// to -1 so the bonus applies to one level.
		int armour_selected = PlayerPrefs.GetInt ("armour_selected");
		if(armour_selected != -1){
			overall_damage = 0-(100 + armour_selected*20);
		
			int shield_val = PlayerPrefs.GetInt("shield_" + armour_selected);
			shield_val --;
			if(shield_val >= 0){
				PlayerPrefs.SetInt("shield_" + armour_selected, shield_val);
			}else {
					PlayerPrefs.SetInt("shield_" + armour_selected, 0);
			}

			PlayerPrefs.SetInt("armour_selected", -1);

		}else{
			overall_damage = 0;
		}

		can_damage = true;

		if(damage_shower_texture != null){
			damage_shower_texture.enabled = false;

			// The overlay's RGB is saved so later code changes only its alpha.
			r = damage_shower_texture.color.r;
			g = damage_shower_texture.color.g;
			b = damage_shower_texture.color.b;
			
		}

		if(GameObject.FindGameObjectWithTag ("ingamegui") != null){
			gui_obj = GameObject.FindGameObjectWithTag ("ingamegui");
		}


		level_no = GameManager.level_no;
		// Level 10 gives 1.2 - 0.5 = 0.7 seconds; from level 18 on, the clamp holds the value at
		// 0.3.
		healed_time = 1.2f - level_no*0.05f;

		healed_time = Mathf.Clamp (healed_time, 0.3f, 1.2f);

		// Reports the starting value, including any armour offset, so the GUI shows it from the
		// first frame.
		show_damage ();
	}


	private void Update () {
		// While the game is paused, the overlay is hidden by zeroing its alpha.
		if(Time.timeScale < 0.1f){
			if(damage_shower_texture != null && damage_shower_texture.color.a > 0){
				   damage_shower_texture.color = new Vector4(r,g,b,0.0f);	
			}
		}
		if( can_damage == false && damage_shower_texture != null && !is_player_dead){

			// During the cooldown, the alpha moves 5% of the way to zero each frame, which fades
			// the overlay.
			damage_shower_texture.color = new Vector4(r,g,b,Mathf.Lerp(damage_shower_texture.color.a, 0.0f, 0.05f));

		}
	}


	public void make_damage(float current_damage){

		// The pending healed coroutine was started by name, which StopCoroutine(string) needs in
		// order to stop it.
		if(current_damage >= 12){
			StopCoroutine("healed");
			can_damage = true;

			if(damage_shower_texture != null){
			damage_shower_texture.enabled = false;
			damage_shower_texture.color = new Vector4(r,g,b,1.0f);
			}


		}

		 if( can_damage == true && !is_player_dead ){

			// Starts the cooldown; further hits are ignored until healed sets can_damage again.
			can_damage = false;

			overall_damage += current_damage;
			// Death triggers at a total of 100; with a start of -140, the total must gain 240.
			if(overall_damage >= 100){
				is_player_dead = true;

				if(damage_shower_texture != null){ damage_shower_texture.enabled = false; }

				if(GameObject.FindGameObjectWithTag ("ingamegui") != null){
				    GameObject temp_gui_obj = GameObject.FindGameObjectWithTag ("ingamegui");
				    temp_gui_obj.SendMessage("player_dead");
				}
				Camera.main.SendMessage("play_player_killed_sound",SendMessageOptions.DontRequireReceiver);
			}
            if(damage_shower_texture != null){
			damage_shower_texture.enabled = true;
            }
		   show_damage ();
		   // Started by name so a later heavy hit can cancel it.
		   StartCoroutine("healed");
		}

		

	}


	public void kill_the_player(){
		scraths.SetActive (true);
		ingame_panel.SetActive (false);
				
		StartCoroutine (active_ragdol_player());
		
	}

	/// <summary>
	/// Waits 0.25 s, spawns the ragdoll at the player start position of the object tagged env, then
	/// after 1.2 s deals 1000 damage; that is above the 12 threshold, so it lands unless the player
	/// is already dead.
	/// </summary>
	IEnumerator active_ragdol_player(){
		yield return new WaitForSeconds (0.25f);
		array_start_pos env = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
  
		Vector3 pos_for_creation = env.player_start_pos.position;
		Instantiate(ragdol_player, pos_for_creation, transform.rotation);

		yield return new WaitForSeconds (1.2f);
		make_damage (1000);
	}

	public IEnumerator healed(){
		yield return new WaitForSeconds(healed_time);
		can_damage = true;

		if(damage_shower_texture != null){

			damage_shower_texture.enabled = false;
			damage_shower_texture.color = new Vector4(r,g,b,1.0f);
			
		}
	}


	public void show_damage(){
		if(gui_obj != null){
		// The cast truncates, so 37.5 damage is reported as 37.
		gui_obj.SendMessage("health_changes", (int)overall_damage);
		}
	}

	public void use_medic_kit(){
		// Resetting to zero also discards any armour bonus held as negative damage.
		overall_damage = 0;
		show_damage ();
	}
	
}
