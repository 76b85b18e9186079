/*
 * Drives one flying bird with three modes in Update: wandering between waypoints, diving at the
 * camera, and a timed kill lunge. Start reads speeds from the env object's array_start_pos,
 * collects the waypoints and picks the first one. After that, start_shooting and
 * start_killing_player are called from outside and switch the mode. The legacy Animation clip at
 * index animation_number is restarted whenever it stops playing. All movement pauses while
 * golden_effect_controller.is_golden_bullet is set.
 */
using UnityEngine;

public class bird_movement_1 : MonoBehaviour {

	Transform[] way_points;
	public string[] animations;
	int animation_number;
	public Animation anim;
	GameObject player;
	Vector3 current_target;
	bool is_moving;
	bool attack_mode;
	float speed=4;
	float chasing_speed=4;
	bool is_effect_called;
	int frame_counter;
	Vector3 final_target;
	bool kill_the_player;
	float killing_progress;
	bool player_killed;
	Vector3 start_killing_pos;
	float kill_duration=0.5f;


	// Use this for initialization
	void Start () {

		// The lunge lasts as long as clip 3 played at 1.5x speed, so a 1.5 s clip gives a 1.0 s
		// lunge.
		kill_duration=anim[animations[3]].length/1.5f;

		if(GameObject.FindGameObjectWithTag("Player")!=null){
			player=GameObject.FindGameObjectWithTag("Player");
		}

		if(GameObject.FindGameObjectWithTag("env")!=null){
			
			Vector2 temp_speed=GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().speed_of_bird;
			// Each bird gets its own cruising speed, drawn from the range stored as (min, max) in
			// speed_of_bird.
			speed=Random.Range(temp_speed.x,temp_speed.y);
			chasing_speed=GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().speed_of_chasing;
		}
		else{
			Debug.Log("Bird_Movement_1 ::: Not able to get env");
		}
		get_trans_container();

		next_pt();
	}

	/// <summary>
	/// Starting at -1 means the first pick in next_pt can never equal current_pt.
	/// </summary>
	int current_pt=-1;
	float damping=0.9f;
	// Update is called once per frame
	void Update () {
		if(golden_effect_controller.is_golden_bullet){
			return;
		}

		if(is_moving){
			
			var rotation = Quaternion.LookRotation(current_target - transform.position);
			// Multiplying by damping 0.9 turns the bird gradually, so it flies curved paths and
			// closes in on the waypoint rather than snapping to it.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);

			
			transform.Translate(Vector3.forward * speed*Time.deltaTime);
			frame_counter++;
			
			// The distance check runs on every fifth frame only; within 3.3 units counts as
			// arrived, because curved flight may never hit the point exactly.
			if(frame_counter>=5 && !player_killed){
				frame_counter=0;
				float temp_dist=Vector3.Distance(transform.position,current_target);
				if(temp_dist<=3.3f){
					is_moving=false;
					next_pt();
				}
			}else{
				// On the other four frames, arrival counts only on an exact position match.
				if((transform.position==current_target) && !player_killed){
					is_moving=false;
					next_pt();
				}
			}

		}
		else if(attack_mode){
			transform.LookAt(final_target);
			transform.position=Vector3.MoveTowards(transform.position,final_target,chasing_speed*Time.deltaTime);
			frame_counter++;
			if(frame_counter>=5){
				frame_counter=0;
				float temp_dist=Vector3.Distance(transform.position,final_target);
				// Within 2 units the effect controller is told once, using is_effect_called;
				// within 0.5 units the dive ends and the effect is sent again.
				if(temp_dist<2.0f && !is_effect_called){
					is_effect_called=true;
					GameObject.FindGameObjectWithTag("enemy_effect_controller").SendMessage("start_the_effect",anim);
				}
				if(temp_dist<0.5f){
					attack_mode=false;
					GameObject.FindGameObjectWithTag("enemy_effect_controller").SendMessage("start_the_effect",anim);
				}
			}
			
			
		}
		// Clip 4 is set only after a kill, so when it finishes next_pt sends the bird back to
		// wandering with clip 1.
		if(!anim.IsPlaying(animations[animation_number])){
			if(animation_number==4){
				next_pt();
			}
			anim.CrossFade(animations[animation_number],0.01f);
		}

		if(kill_the_player){
			// killing_progress goes from 0 to 1 over kill_duration seconds; with a 1 s duration,
			// half a second puts the bird halfway between start_killing_pos and final_target.
			killing_progress+=Time.deltaTime/kill_duration;
			transform.position=Vector3.Lerp(start_killing_pos,final_target,killing_progress);
			
			if(killing_progress>=1.0f){

				player_killed=true;
				kill_the_player=false;
				animation_number=4;
				
				anim.Stop();
				anim.CrossFade(animations[animation_number],0.01f);
	
				Time.timeScale=1.0f;
				player.SendMessage("kill_the_player");
			}
		}
	}



	public void next_pt(){
		
		int temp_pt; 
		// Random.Range on ints excludes the max, so picks fall in 1..Length-1. With one entry,
		// Range(1,1) gives 1, which is reset to 0. The loop retries repeats only when there are
		// more than two entries.
		do{
			temp_pt=Random.Range(1,way_points.Length);

			if(temp_pt>=way_points.Length){
				temp_pt=0;
			}

		}while(temp_pt==current_pt && way_points.Length > 2);

		current_pt=temp_pt;
		
		current_target=way_points[current_pt].position;
		
		is_moving=true;
		animation_number=1;	
	}

	public void start_shooting(){
		if(attack_mode){
			return;
		}
		attack_mode=true;
		is_moving=false;
		animation_number=2;		
		// The dive aims at where the camera stands at this call, and it does not follow the camera
		// later.
		final_target=Camera.main.transform.position;
	}

	public void start_killing_player(){
		kill_the_player=true;
		start_killing_pos=transform.position;
		anim.Stop();
		animation_number=3;
		
	}
	




	public void get_trans_container(){
		if(GameObject.FindGameObjectWithTag("bird_moving_container")!=null){
			// GetComponentsInChildren includes the container's own transform at index 0, which
			// next_pt skips unless it is the only entry.
			way_points=GameObject.FindGameObjectWithTag("bird_moving_container").GetComponentsInChildren<Transform>();
		}else{
			Debug.Log("Birds Flying Container Could not found");
		}

	}






}
