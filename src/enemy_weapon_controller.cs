/*
 * Aims an enemy gun at the player and spawns projectiles aimed near the player at a timed rate.
 * Update waits until the gun's root object comes within min_distance of the player, or until
 * start_firing is called, and then calls shoot every frame while the in-game GUI Mode is 0. With
 * has_rocket set, the gun switches between a bullet mode and a rocket mode that fires every 3
 * seconds, and can_fire_change re-rolls the mode after a set count of shots.
 */
using UnityEngine;

public class enemy_weapon_controller : MonoBehaviour {
	
	public float fire_rate = 0.04f;

	public float min_distance;

	public GameObject bullet_prefab;
	
	public Transform bullet_pos;

	public bool has_rocket;

	private Transform player;

	private Vector3 player_pos;

	private int counter = 0;

	private bool can_fire = false;

	private float next_fire_time;

	/// <summary>
	/// Keeps the inspector fire_rate so bullet mode can restore it after rocket mode has replaced
	/// it.
	/// </summary>
	private float simple_fire_rate;

	public GameObject rocket_prefab;

	private float rocket_fire_rate;

	private bool fire_rocket_on;

	private int number_of_fire;

	private InGameGUI gui_script;
	
	private int bullet_counter;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		// Captured once, so the gun aims and shoots at where the player stood at Start.
		player_pos = player.position;
		if(has_rocket){
			simple_fire_rate = fire_rate;
			rocket_fire_rate = 3f;
			// The integer Random.Range excludes its max, so this gives 0 or 1, an even chance of
			// starting in rocket mode.
			int rand_blast = Random.Range(0, 2);
			switch(rand_blast){
				case 0:
					fire_rocket_on = false;
					fire_rate = simple_fire_rate;
					break;
				case 1:
					fire_rocket_on = true;
					fire_rate = rocket_fire_rate;
					break;
			}
		}
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}
	
	// Update is called once per frame
	void Update () {
		if(gui_script.Mode != 0){
			return;
		}
		transform.LookAt(player_pos);
		if(!can_fire){
			counter++;
			// The distance is checked on every fifth frame, and counter is reset only here.
			if(counter >= 5){
				counter = 0;
				float distance_is = Vector3.Distance(player.transform.position, gameObject.transform.root.gameObject.transform.position);
				if(distance_is < min_distance){
					can_fire = true;
				}
			}
		} else {
			shoot();
		}
	}

	// to generate the bullets
	public void shoot(){
		if(!has_rocket){
			// next_fire_time holds the time of the last shot, so with fire_rate 0.04 a shot at
			// 10.00 allows the next one after 10.04.
			if(Time.time > next_fire_time + fire_rate){
				next_fire_time = Time.time;
				GameObject bullet_gen_is = Instantiate(bullet_prefab, bullet_pos.position, Quaternion.identity);
				enemy_bullet_mover mover_script = bullet_gen_is.GetComponent<enemy_bullet_mover>();
				// The integer offsets are 0 to 3, so shots land only at or above and to the right
				// of the player's x and y.
				mover_script.target = new Vector3(player_pos.x + Random.Range(0, 4), 
				                                  player_pos.y + Random.Range(0, 4), player_pos.z);
			}
		} else {
			if(!fire_rocket_on){
				if(Time.time > next_fire_time + fire_rate){
					next_fire_time = Time.time;
					GameObject bullet_gen_is = Instantiate(bullet_prefab, bullet_pos.position, Quaternion.identity);
					enemy_bullet_mover mover_script = bullet_gen_is.GetComponent<enemy_bullet_mover>();
					mover_script.target = new Vector3(player_pos.x + Random.Range(0, 4), 
					                                  player_pos.y + Random.Range(0, 4), player_pos.z);
					number_of_fire++;
					// After 50 bullets the mode is rolled again.
					can_fire_change(50);
					bullet_counter ++;
					if(bullet_counter == 1){
						Camera.main.SendMessage("play_under_heavy_fire", SendMessageOptions.DontRequireReceiver);
					}
				}
			} else {
				if(Time.time > next_fire_time + fire_rate){
					next_fire_time = Time.time;
					GameObject bullet_gen_is = Instantiate(rocket_prefab, bullet_pos.position, Quaternion.identity);
					enemy_bullet_mover mover_script = bullet_gen_is.GetComponent<enemy_bullet_mover>();
					mover_script.target = new Vector3(player_pos.x + Random.Range(0, 4), 
					                                  player_pos.y + Random.Range(0, 4), player_pos.z);
					bullet_gen_is.transform.LookAt(mover_script.target);
					number_of_fire++;
					// Each rocket triggers a re-roll, so another rocket follows with even chance.
					can_fire_change(1);
				}
			}
		}
	}

	// to start the firing
	public void start_firing(){
		can_fire = true;
	}

	// to manage the rocket firing
	public void can_fire_change(int max){
		// The shot count resets even when the roll keeps the same mode.
		if(number_of_fire >= max){
			number_of_fire = 0;
			int rocket_to_fire = Random.Range(0, 2);
			switch(rocket_to_fire){
				case 0:
					fire_rocket_on = false;
					fire_rate = simple_fire_rate;
					break;
				case 1:
					fire_rocket_on = true;
					fire_rate = rocket_fire_rate;
					break;
			}
		}
	}

}
