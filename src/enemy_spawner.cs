using UnityEngine;

public class enemy_spawner : MonoBehaviour {
	// for air strikes
	public static int max_rockets;

	public int[] number_of_waves;

	// gameobject to spawn the enemies
	public GameObject enemy_soldier_prefab;

	// minimum number of enemies needed to build for wave
	private int min_enemies;

	// to get the child transforms to spawn the child at the particular index
	private array_start_pos start_positions_script;

	private int counter = 0;

	private bool can_gen_enemies = false;

	// to store the number of enemies to generate in a particular wave
	private int number_to_generate;

	private int start_rand;

	private int max_start_pos;

	// for special things, to set for each waves
	[HideInInspector]
	public bool waves_completed = false;

	private int current_wave = 0;

	private int max_waves;

	private int level_no;


	// for root level
	public GameObject humvee_prefab;

	public int[] number_of_humvees;

	private class_of_trans start_pos_script;

	private int max_humvee_start_pos;

	private int humvee_rand_pos;

	private int humvee_generated = 0;
	// for courier level

	public int[] number_of_helis;

	private class_of_trans heli_start_pos;

	private int max_heli_start_pos;

	private int ran_heli_start_pos;

	private int heli_generated = 0;

	public GameObject heli_prefab;

	// secured level maximum number of soldier in a level
	public int[] max_number_of_waves;

	private int max_of_wave;

	private InGameGUI gui_script;



	void Awake(){
		level_no = GameManager.level_no;


		if(level_no == 0){
			level_no = 1;
		}
		// finding max number of rockets
		if(level_no < number_of_helis.Length && level_no < number_of_humvees.Length){
			max_rockets = number_of_helis[level_no] + number_of_humvees[level_no];
		} else {
			max_rockets = 3;
			Debug.Log("problem is with the level number and array in enemy_spawner");
		}

		if(!PlayerPrefs.HasKey("saved_missiles")){
			PlayerPrefs.SetInt("saved_missiles", 0);
		}
		if(GameObject.FindGameObjectWithTag("ingamegui") != null){
			gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
			gui_script.total_level_rockets = max_rockets;
		} else {
			Debug.Log("enemy spawner::: issue in finding ingamegui script");
		}


		int saved_missile_is = PlayerPrefs.GetInt("saved_missiles", 0);
		max_rockets = saved_missile_is + max_rockets;
	}

	// Use this for initialization
	void Start () {

		waves_completed = false;

		can_gen_enemies = false;
		
		start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();

		max_start_pos = start_positions_script.array_enemy_pos.Length;

		max_waves = number_of_waves[level_no];
		current_wave = 0;

		start_pos_script = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
		max_humvee_start_pos = start_pos_script.trasn.Length;
		humvee_rand_pos = Random.Range(0, max_humvee_start_pos);

		heli_start_pos = GameObject.FindGameObjectWithTag("heli_spawn_pos").GetComponent<class_of_trans>();
		max_heli_start_pos = heli_start_pos.trasn.Length;
		ran_heli_start_pos = Random.Range(0, max_heli_start_pos);

		if(level_no < max_number_of_waves.Length && level_no > 0){
			max_of_wave = max_number_of_waves[level_no];
		} else {
			max_of_wave = Random.Range(10, 15);
			Debug.Log("maximum number of waves is not defined in aray");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// if current waves are completed, don't do any thing in the spawner
		if(current_wave >= max_waves){
			if(!waves_completed){
				GameManager.waves_completed = true;	
			}
			waves_completed = true;
			return;
		}

		if(!can_gen_enemies){
			counter++;
			if(counter >= 5){
				GameObject[] enemy_tag_objs = GameObject.FindGameObjectsWithTag("enemy_soldier");
				if(enemy_tag_objs.Length <= min_enemies){
					// set the number of soldiers for current wave
					number_to_generate = Random.Range(1, max_of_wave);
					number_to_generate = Mathf.Clamp(number_to_generate, 2, 10);

					// set the random start pos
					start_rand = Random.Range(0, max_start_pos);
					start_rand = 0;
					// enable the spwan_start
					can_gen_enemies = true;
						if(GameObject.FindGameObjectWithTag("interactive_sound") != null){
							GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_wave_sound");
						}
				}
			}
		} else {
			// if number to generate greater than 0, than create them
			if(number_to_generate > 0){
				GameObject gen_is = Instantiate(enemy_soldier_prefab, 
										start_positions_script.array_enemy_pos[start_rand].position, Quaternion.identity);
				gen_is.SendMessage("start_shooting", SendMessageOptions.DontRequireReceiver);
				gen_is.SendMessage("my_spawn_id", start_rand);
				start_rand++;
				number_to_generate--;
				if(start_rand >= max_start_pos){
					start_rand = 0;
				}
			} else {
				can_gen_enemies = false;
				current_wave++;

				// generating a humvee and a heli at each wave's end, while the level has more to come
				if(heli_generated < number_of_helis[level_no]){
					make_heli();
					heli_generated ++;
				}
				if(humvee_generated < number_of_humvees[level_no]){
					make_humvee();
					humvee_generated ++;
				}

				// generate waves_completed and generate the remaining humvees and helis
				if(current_wave >= max_waves){
					GameManager.waves_completed = true;
					while(humvee_generated < number_of_humvees[level_no]){
						make_humvee();
						humvee_generated ++;
					}
					while(heli_generated < number_of_helis[level_no]){
						make_heli();
						heli_generated ++;
					}
				}
			}
		}
	}

	// to generate humvee
	public void make_humvee(){
		if(humvee_prefab != null){
			GameObject humvee_obj = Instantiate(humvee_prefab, start_pos_script.trasn[humvee_rand_pos].position, Quaternion.identity);
			humvee_obj.SendMessage("set_spawn_id", humvee_rand_pos);
			humvee_rand_pos++;
			if(humvee_rand_pos >= max_humvee_start_pos){
				humvee_rand_pos = 0;
			}
		}
	}

	// to generate helis
	public void make_heli(){
		if(heli_prefab != null){
			GameObject heli_obj = Instantiate(heli_prefab, heli_start_pos.trasn[ran_heli_start_pos].position, Quaternion.identity);
			heli_obj.SendMessage("my_spawn_id", ran_heli_start_pos);
			ran_heli_start_pos++;
			if(ran_heli_start_pos >= max_heli_start_pos){
				ran_heli_start_pos = 0;
			}
		}
	}

	// invoke humvees
	public void invoke_humvees(){
		humvee_rand_pos = Random.Range(0, max_humvee_start_pos);
		if(number_of_humvees[level_no] > 0){
			for(int i = 1; i <= number_of_humvees[level_no]; i++){
				Invoke("make_humvee", i * 10);
			}		
		}
	}

	// invoke helis
	public void invoke_heli(){
		for(int i = 1; i <= number_of_helis[level_no]; i++){
			Invoke("make_heli", i * 12);
		}		
	}
}
