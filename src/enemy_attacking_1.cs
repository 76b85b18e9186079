/*
 * Runs a NavMeshAgent soldier in a loop: it asks position_distributor for an attacking slot, runs
 * there, fires a burst, crouches, then asks again. next_pos_is receives the slot and starts the
 * run. Update polls for arrival, and after that it follows Animator states. waiting_end_state and
 * wait_for_anim_start form two phases: first wait until the Animator enters current_state_name,
 * then check_end_state waits until it leaves. Leaving decides the next step. A shooting pass fires
 * one bullet each time the shooting state is entered.
 */
using UnityEngine;

public class enemy_attacking_1 : MonoBehaviour {

	public GameObject animtor_obj;
	public Animator anim_controller;
	public GameObject bullet_prefab;
	public Transform bullet_fire_pos;

	string[] states={"shooting_state","crouch_state","hit_state"};


	int bullet_count;
	Transform cam_transform;
	string current_state_name=string.Empty;
	int max_shooting_allowed=5;
	UnityEngine.AI.NavMeshAgent agent;
	position_distributor pos_distributor;
	Transform target_transform;
	/// <summary>
	/// -1 means no slot is held yet; it is passed back to the distributor on each request.
	/// </summary>
	int mover_pos_number=-1;
	bool waiting_end_state;
	bool wait_for_anim_start;
	int counter;
	bool is_running;
	int shoot_counter;
	Transform player_transform;
	bool golden_bullet_start;
	// Use this for initialization
	void Awake () {
		agent=GetComponent<UnityEngine.AI.NavMeshAgent>();
		pos_distributor=GameObject.FindGameObjectWithTag("dest_wand").GetComponent<position_distributor>();
	}
	
	// Use this for initialization
	void Start () {
		request_for_next_attacking_pos();
		player_transform=GameObject.FindGameObjectWithTag("Player").transform;
		cam_transform=Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(golden_effect_controller.is_golden_bullet){
			return;
		}
		if(golden_bullet_start){
			golden_bullet_start=false;
			start_movement();
		}
		
		if(is_running){

			counter++;
			// The distance to the slot is checked every fifth frame; within 0.2 units the path is
			// cleared and the attack begins.
			if(counter>=5){
				counter=0;	
				float temp_dist=Vector3.Distance(transform.position,target_transform.position);
				if(temp_dist<=0.2f){
					agent.ResetPath();
					is_running=false;
					start_attack();
				}
			}	
		}
				
		if(waiting_end_state){
			
			if(wait_for_anim_start){
				if(anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)){
					wait_for_anim_start=false;
					if(anim_controller.GetCurrentAnimatorStateInfo(0).IsName(states[0])){
						transform.LookAt(player_transform.position);
						animtor_obj.transform.LookAt(player_transform.position);
						if(!golden_effect_controller.is_golden_bullet){
							GameObject temp_bullet;
							temp_bullet=Instantiate(bullet_prefab,bullet_fire_pos.position,Quaternion.identity);
							enemy_bullet_mover temp_mover=temp_bullet.GetComponent<enemy_bullet_mover>();
							// The aim spreads around the camera: integer Range(-2,2) gives an x
							// offset from -2 to 1, and y gets an offset from -1.5 to 0.5. Every
							// fifth bullet counted in bullet_count goes straight at the player
							// instead.
							temp_mover.target=new Vector3(cam_transform.position.x+Random.Range(-2,2),cam_transform.position.y+Random.Range(-1.5F,0.5f),cam_transform.position.z);
							bullet_count++;
							if(bullet_count%5==0){
								temp_mover.target=player_transform.position;
							}
						}
					}
				}
			}else{
				check_end_state();
			}
			
		}
	}

	public void start_attack(){
		is_running=false;
		// The integer range gives 5 to 14. Because check_end_state repeats while shoot_counter <=
		// max, a max of 5 means 6 shooting passes before the crouch.
		max_shooting_allowed=Random.Range(5,15);
		anim_controller.SetBool("hide",true);
		anim_controller.SetBool("attack",true);
		anim_controller.SetBool("shoot",true);
		waiting_end_state=true;
		wait_for_anim_start=true;
		current_state_name=states[0];

		transform.LookAt(player_transform.position);
	}

	public void check_end_state(){

		if(!anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)){
			waiting_end_state=false;
			if(current_state_name==states[0]){
				shoot_counter++;
				// Re-arming the entry wait fires another bullet the next time the Animator
				// re-enters the shooting state.
				if(shoot_counter<=max_shooting_allowed){
					waiting_end_state=true;
					wait_for_anim_start=true;
					current_state_name=states[0];
				}
				else{
					shoot_counter=0;
					anim_controller.SetBool("shoot",false);
					anim_controller.SetBool("hide",false);
					anim_controller.SetBool("attack",false);
					waiting_end_state=true;
					wait_for_anim_start=true;
					// Clearing all three bools moves the Animator toward the crouch state; leaving
					// it requests a new slot.
					current_state_name=states[1];
				}
			}else if(current_state_name==states[1]){
				request_for_next_attacking_pos();
			}
			else if(current_state_name==states[2]){
				// Leaving the hit state resumes the agent, which was stopped in play_hit_2.
				agent.Resume();
				anim_controller.SetBool("being_hit",false);
			}
		}

	}


	public void move_to_next_pos(){
		//for agent
		agent.Resume();
		agent.SetDestination(target_transform.position);

		//for animator 
		is_running=true;
		anim_controller.SetBool("running",true);
		// Each run gets its own agent speed between 3.5 and 4.5.
		agent.speed=Random.Range(3.5f,4.5f);
		anim_controller.SetFloat("rand_running",0);
	}



	public void request_for_next_attacking_pos(){
		pos_distributor.get_random_attacking_pos_2(this,mover_pos_number);

	}

	public void next_pos_is(Transform target_transform_is,int next_pos_number){
		target_transform=target_transform_is;
		mover_pos_number=next_pos_number;
		move_to_next_pos();
	}

	public void play_hit_2(){
		
		// A running soldier stops and waits for the hit state to end before it moves on. A soldier
		// that is standing only pulses being_hit for 0.2 s, so the shooting state machine keeps
		// going.
		if(is_running){
			agent.Stop();
			anim_controller.SetBool("being_hit",true);
			waiting_end_state=true;
			wait_for_anim_start=true;
			current_state_name=states[2];
		}else{
			anim_controller.SetBool("being_hit",true);
			Invoke("make_hit_false",0.2f);
		}
	}

	public void make_hit_false(){
		anim_controller.SetBool("being_hit",false);
	}

	public void stop_movement(){
		agent.velocity=Vector3.zero;
		agent.Stop();
	}

	public void start_movement(){
		agent.Resume();
	}

	public void release_position(){
		// Frees the slot held in mover_pos_number so the distributor can give it to another
		// soldier.
		pos_distributor.release_attacking_pos(mover_pos_number);
	}


}
