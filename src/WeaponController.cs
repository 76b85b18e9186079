/*
 * Drives the player's two weapon slots. It shows the active weapon model, fires the matching
 * launcher on touch or key input, and colors the crosshair by raycasting from the screen centre.
 * weapon_models and WeaponLists are parallel arrays indexed by CurrentWeapon. The InGameGUI found
 * by tag both gates firing and receives the crosshair state.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {
	
	public GameObject[] weapon_models;
	public GameObject[] WeaponLists;
	
	[HideInInspector]
	public int CurrentWeapon;
	
	private GUITexture fire_btn, change_weapon;
	private InGameGUI gui_script;
	
	private bool delay_in_start;
	private float screen_width_mid, screen_height_mid;
	private Vector3 raycasting_screen_vector;
	[HideInInspector]
	public bool play_anim;

	public Texture2D[] change_btn_texs;


	void  Start  ()
	{
		fire_btn = GameObject.Find ("fire_btn").GetComponent<GUITexture> ();//Reference to the fire_button object
		change_weapon = GameObject.Find ("change_weapon").GetComponent<GUITexture> ();

		// Slot 1 starts active, and it is the only slot that shows the crosshair and runs the
		// raycast.
		CurrentWeapon = 1;
		

		foreach (GameObject Weapon in weapon_models) {
			
			if (Weapon == weapon_models [CurrentWeapon]) {
				weapon_models [CurrentWeapon].SetActive (true);
			} else {
				Weapon.SetActive (false);
			}
			
		}

		play_anim = false;

		if (GameObject.FindGameObjectWithTag ("ingamegui")!=null) {
			gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		}
	
		if (CurrentWeapon == 1 && gui_script != null) {
			gui_script.should_show_crosshair = true;
		} 

		delay_in_start = true;

		// The division is done on integers before widening, so a 1081-pixel-wide screen gives 540.
		screen_width_mid = Screen.width / 2;
		screen_height_mid = Screen.height / 2;

		raycasting_screen_vector = new Vector3 (screen_width_mid, screen_height_mid, 0);

	}

	/* Update */
	void Update (){
		

		// Nothing aims, fires or switches while the GUI is in a non-zero Mode or forbids firing.
		if (gui_script != null && (gui_script.Mode != 0 || !gui_script.can_fire)) {
						return;
				}

		if (CurrentWeapon == 1 && gui_script != null) {
			RaycastHit hit;
					
			Ray ray = Camera.main.ScreenPointToRay (raycasting_screen_vector); 
					
			// Only hits within 1500 units on either enemy tag turn the crosshair red; any other
			// hit, or a miss, clears it.
			if (Physics.Raycast (ray.origin, ray.direction * 1000, out hit, 1500)) {
				if (hit.collider.CompareTag ("Enemy") || hit.collider.CompareTag ("enemy_soldier")) {
							
							gui_script.red_cross_hair = true;
								
					} else {
						gui_script.red_cross_hair = false;
					}
			} else {
				gui_script.red_cross_hair = false;
			}
		}

		// Each touch over the fire button fires, so two touches on it in one frame fire twice.
		// play_anim blocks touch firing but not the F key.
		if (Input.touchCount > 0 && !play_anim) {

			foreach (Touch touch in Input.touches) {
										
				if (fire_btn.HitTest (touch.position)) {
					LaunchWeapon ();
				} 

			}
		}
		

		// GetKey fires on every frame while F is held, unlike the G switch, which reacts once per
		// press.
		if (Input.GetKey (KeyCode.F)) {
			LaunchWeapon ();
		}
		

		if (Input.GetKeyDown (KeyCode.G)) {
			
			weapon_models [CurrentWeapon].SetActive (false);
			CurrentWeapon++;
			
			// Cycles between slots 0 and 1: from 1 the index becomes 2 and wraps to 0, and from 0
			// it becomes 1.
			if (CurrentWeapon >= 2) {
				CurrentWeapon = 0;
			}
			
			weapon_models [CurrentWeapon].SetActive (true);
			
			if (change_btn_texs[CurrentWeapon] != null) {
				change_weapon.texture = change_btn_texs [CurrentWeapon];
			}
			
			if (CurrentWeapon == 1 && gui_script != null) {
				gui_script.should_show_crosshair = true;
			} else if (CurrentWeapon == 0 && gui_script != null) {
				gui_script.should_show_crosshair = false;
			}
			
		}

	}

	/// <summary>
	/// Sets CurrentWeapon before the check, so the selected slot changes even when that index has
	/// no launcher.
	/// </summary>
	public void LaunchWeapon(int index){
		CurrentWeapon = index;
		if (CurrentWeapon < WeaponLists.Length && WeaponLists[index]!=null) {
			WeaponLists[index].gameObject.GetComponent<WeaponLauncher>().Shoot();
			
		}
	}


	public void LaunchWeapon (){
		
		if (CurrentWeapon < WeaponLists.Length && WeaponLists[CurrentWeapon]!=null) {
			WeaponLists[CurrentWeapon].gameObject.GetComponent<WeaponLauncher>().Shoot();

		}
		
	}
	
	public void finish_delay (){
		delay_in_start = false;
	}
}
