using UnityEngine;

public class enemy_movement2 : MonoBehaviour {

	// animator of the enemy
	public Animator anim_controller;

	// navmesh agent to move the enemy and make the path calc for it
	private UnityEngine.AI.NavMeshAgent agent;

	// get the position_distributor to get the destinations for the enemy
	private position_distributor normal_pos_distributor;

	// current target_transform
	private Transform target_transform;

	// for finding the particular state is playing
	private bool is_normal_moving = false;

	private bool waiting_end_state = false;

	private bool wait_for_anim_start = false;

	// keep track of the animation start's current state
	private string current_state_name = string.Empty;
	private string[] states = new string[]{"idle_state", "hit_state", "first_reaction_state", "hit_state_2"};

	// state changes
	private bool is_chukanna = false;

	// flag to check whether enemy is in hit mode
	private bool is_hitted = false;

	// which pos rigistered with pos_distributor, needed for release of pos_lock
	private int mover_pos_number = -1;

	private int counter = 0;

	// for golden bullet rules
	private bool golden_bullet_start = false;

	void Awake(){
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		normal_pos_distributor = GameObject.FindGameObjectWithTag("dest_wand").GetComponent<position_distributor>();
	}

	// Use this for initialization
	void Start () {
		Invoke("request_for_next_pos", Random.Range(0.01f, 0.3f));
	}
	
	// Update is called once per frame
	void Update () {
		if(golden_effect_controller.is_golden_bullet == true){
			return;
		}
		if(golden_bullet_start){
			golden_bullet_start = false;
			start_movement();
		}
		if(is_normal_moving == true){
			counter++;
			if(counter >= 5){
				counter = 0;
				float distance_target = Vector3.Distance(transform.position, target_transform.position);
				float remaining_distance = agent.remainingDistance;
				if(distance_target <= 0.2f){
					agent.ResetPath();
					is_normal_moving = false;
					play_idle_anim();
				}
			}
		}
		if(waiting_end_state == true){
			if(wait_for_anim_start == true){
				if(anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)){
					wait_for_anim_start = false;
				}
			} else {
				check_end_state();
			}
		}
	}

	public void check_end_state(){
		if(!anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)) {
			waiting_end_state = false;
			if(current_state_name == states[0]){
				anim_controller.SetFloat("mover_speed", 0.2f);
				request_for_next_pos();
			} else if(current_state_name == states[1]){
				anim_controller.SetBool("being_hit", false);
				if(!is_chukanna){
					is_chukanna = true;
					anim_controller.SetBool("being_react", true);
					int randa_num_is = Random.Range(0, 3);
					if(randa_num_is == 1){
						anim_controller.SetFloat("rand_reaction", 1f);
					} else {
						anim_controller.SetFloat("rand_reaction", 0f);
					}
					waiting_end_state = true;
					wait_for_anim_start = true;
					current_state_name = states[2];
				} else {
					anim_controller.SetBool("being_react", false);
					enabled = false;
					if(GetComponent<enemy_attacking_1>() != null){
						GetComponent<enemy_attacking_1>().enabled = true;
					}
				}
			} else if(current_state_name == states[2]){
				anim_controller.SetBool("being_react", false);
				enabled = false;
				if(GetComponent<enemy_attacking_1>() != null){
					GetComponent<enemy_attacking_1>().enabled = true;
				}
			} else if(current_state_name == states[3]){
				anim_controller.SetFloat("mover_speed", 0.2f);
				anim_controller.SetBool("being_hit", false);
				enabled = false;
				if(GetComponent<enemy_attacking_1>() != null){
					GetComponent<enemy_attacking_1>().enabled = true;
				}
			}
		}
	}

	// play the idle animation
	public void play_idle_anim(){
		int rand_idle_is = Random.Range(0, 3);
		anim_controller.SetFloat("rand_idle", rand_idle_is);
		anim_controller.SetFloat("mover_speed", 0.1f);
		waiting_end_state = true;
		wait_for_anim_start = true;
		current_state_name = states[0];
	}

	// set the animator and agent for moving
	public void move_to_next_pos(){
		agent.Resume();

		agent.SetDestination(target_transform.position);
		agent.speed = Random.Range(1.1f, 1.9f);
		anim_controller.SetFloat("mover_speed", 0.2f);
		is_normal_moving = true;
	}

	//////////////////////////////////////////////////////////////////////////////////
	// called from idle pos to get the next positions, this request is for getting
	// a particuler position that is not being targeted
	public void request_for_next_pos(){
		normal_pos_distributor.get_random_pos_2(this, mover_pos_number);
	}

	// send the next position which is not locked by any other soldier
	public void next_pos_is(Transform target_transform_is, int next_pos_number){
		if(normal_pos_distributor.pos_free_lock_wand[next_pos_number] == true){
			// already lock so request for random pos again
			normal_pos_distributor.get_random_pos_2(this, -1);
			return;
		}
		normal_pos_distributor.pos_free_lock_wand[next_pos_number] = true;

		this.target_transform = target_transform_is;
		mover_pos_number = next_pos_number;
		move_to_next_pos();
	}

	// trigger to play the hit animation
	public void hit_play_2(){
		if(is_hitted == false){
			is_hitted = true;
		}
		if(is_normal_moving == true){
			if(agent.hasPath){
				agent.Stop();
			}		
			is_normal_moving = false;
			anim_controller.SetBool("being_hit", true);
			waiting_end_state = true;
			wait_for_anim_start = true;
			current_state_name = states[1];
		} else {
			if(anim_controller.GetFloat("mover_speed") < 0.11f){
				anim_controller.SetBool("being_hit", true);
				waiting_end_state = true;
				wait_for_anim_start = true;
				current_state_name = states[3];
			}
		}
	}

	// to start the action, go to attack mode
	public void start_action(){
		if(is_hitted == true){
			return;
		}
		if(is_normal_moving){
			if(agent.hasPath){
				agent.Stop();
			}			
			if(!is_chukanna){
				is_chukanna = true;
				anim_controller.SetBool("being_react", true);
				int randa_num_is = Random.Range(0, 3);
				if(randa_num_is == 1){
					anim_controller.SetFloat("rand_reaction", 1f);
				} else {
					anim_controller.SetFloat("rand_reaction", 0f);
				}
				waiting_end_state = true;
				wait_for_anim_start = true;
				current_state_name = states[2];
			}			
		} else {
			if(anim_controller.GetFloat("mover_speed") < 0.11f){
				anim_controller.SetFloat("mover_speed", 0.2f);
				anim_controller.SetBool("running", true);
				anim_controller.SetBool("being_hit", false);
				enabled = false;
				if(GetComponent<enemy_attacking_1>() != null){
					print(" going to enable enemy_movement attacking ");
					GetComponent<enemy_attacking_1>().enabled = true;
				}
			}
		}
	}

	// stop the movement of agent until the golden bullet effect ends
	public void stop_movement(){
		// golden bullet
		agent.Stop();
		golden_bullet_start = true;
	}

	// start the movement on agent
	public void start_movement(){
			agent.Resume();
	}

	// release the position that is occupied
	public void release_position(){
		normal_pos_distributor.release_wand_pos(mover_pos_number);
	}

}
