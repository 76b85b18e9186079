/*
 * Controls an enemy soldier that plays legacy Animation clips by index, shoots at the player, and
 * takes damage from several sources until it dies. Paratroopers are lifted 50 units at Awake, drop
 * to their landing point, and start shooting on their own. Other soldiers wait for start_shooting.
 * Every damage path subtracts from health_value, reports to health_dis_contrl and spawns blood. At
 * zero or below, each one picks a death clip and calls died_actions. is_soldier_dead stops damage
 * after death in every path except the trigger path, where the flag only blocks a second death.
 */
using UnityEngine;
using System.Collections;

public class enemy_controller : MonoBehaviour {
	public string[] animations;
	 public Animation anim;
	 public GameObject bullet_prefab;
	 public Transform bullet_fire_pos;
	 public GameObject blood_prefab;
	 public Transform blood_ins_pos;
	
	 public Transform cam_transform;
	 public GameObject air_strike_explosion;
	 public GameObject arrow_ptr;
	 public GameObject health_dis_contrl;

	 GameObject player;
	 Vector3 player_pos;

	dest_positions dest_script;

	UnityEngine.AI.NavMeshAgent agent;



	bool is_running;
	string current_animation;
	bool is_dead;
	Vector3 target_point;
	int counter;
	bool is_soldier_dead;

	[Header("For Paratrooper Only")]
	[Header("*************")]
	public bool is_paratrooper;
	public GameObject parachute_obj;
	/// <summary>
	/// Starts at 100, so damage() (200) and die_with_air_strike (1000) always kill in one call;
	/// explode (100) kills an unhurt soldier.
	/// </summary>
	int health_value=100;

	[HideInInspector]
	public int my_pos_id=-1;
	int bullet_count;
	InGameGUI gui_script;
	Rigidbody gameobject_rigid;

	void Awake () {
		if(is_paratrooper){
			// The landing point is the placed position minus 0.3 in y; the body then starts 50
			// units above it.
			target_point=new Vector3(this.transform.position.x,this.transform.position.y-0.3F,this.transform.position.z);
			this.transform.position=new Vector3(this.transform.position.x,this.transform.position.y+50,this.transform.position.z);
		}
	}

	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");
		player_pos=player.transform.position;

		cam_transform=Camera.main.transform;
		dest_script=GameObject.FindGameObjectWithTag("dest_pos").GetComponent<dest_positions>();

		// A missing or too-large spawn id is replaced with a random index into dest_pos.
		if(my_pos_id==-1 || my_pos_id>dest_script.dest_pos.Length){
			my_pos_id=Random.Range(0,dest_script.dest_pos.Length);
		}
		is_running=true;
		if(!is_paratrooper){
			// Non-paratroopers do not use target_point, so it is cleared here.
			target_point=Vector3.zero;
		}
		anim.CrossFade(animations[7],0.01f);

		current_animation=animations[7];

		gui_script=GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		int level_no=GameManager.level_no;
		// The arrow pointer is shown only in levels 1 to 9 and only if one is assigned.
		if(level_no<=9 && arrow_ptr!=null){
 			arrow_ptr.SetActive(true);
		}

		//random rotations
		transform.rotation=Quaternion.Euler(new Vector3(0,Random.Range(0,360),0));

		gameobject_rigid=GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		// A dead soldier, or any GUI Mode other than 0, freezes all behaviour. A dead paratrooper
		// also drops its parachute and switches to gravity physics once.
		if(is_dead || gui_script.Mode!=0){
			if(is_paratrooper && is_dead){
				
				if(parachute_obj!=null && parachute_obj.activeSelf){
					parachute_obj.SetActive(false);
				}
				if(!gameobject_rigid.useGravity){
					gameobject_rigid.isKinematic=false;
					gameobject_rigid.useGravity=true;
				}
			}
			return;
		}
		
		if(is_running){
			counter++;
			if(counter>=5){
				counter=0;
				if(is_paratrooper){

					// The step runs on every fifth frame only, so 45 units per second per step
					// gives about 9 units per second on average.
					transform.position=Vector3.MoveTowards(transform.position,target_point,45f*Time.deltaTime);
					float temp_dist=Vector3.Distance(target_point,transform.position);


					transform.LookAt(player_pos);

					// Once it lands within 0.2 units, the parachute is hidden and shooting starts
					// after the coroutine's 0.5 s delay.
					if(temp_dist<=0.2f){
						StartCoroutine("start_shooting_paraTrooper");
						if(parachute_obj!=null){
							parachute_obj.SetActive(false);
						}
					}
				}

			}
		}else{
			transform.LookAt(player_pos);
		}

		// Looping is done by hand: when the current clip ends it is cross-faded again. Each
		// restart of clip 5, the shooting clip, fires one bullet.
		if(!anim.IsPlaying(current_animation)){
			anim.CrossFade(current_animation,0.01f);
			if(current_animation==animations[5]){
				if(!golden_effect_controller.is_golden_bullet){
					GameObject temp_bullet;
					temp_bullet=Instantiate(bullet_prefab,bullet_fire_pos.position,Quaternion.identity);
					enemy_bullet_mover temp_mover=temp_bullet.GetComponent<enemy_bullet_mover>();
					// Same spread as the other shooters: x offset -2..1 from integer Range, y
					// offset -1.5..0.5, and every fifth bullet aimed at player_pos.
					temp_mover.target=new Vector3(cam_transform.position.x+Random.Range(-2,2),cam_transform.position.y+Random.Range(-1.5F,0.5f),cam_transform.position.z);
					bullet_count++;
					if(bullet_count%5==0){
						temp_mover.target=player_pos;
					}
				}
			}
		}
		
	}


	IEnumerator start_shooting_paraTrooper(){
		yield return new WaitForSeconds(0.5f);
		is_running=false;
		current_animation=animations[5];
	}







	public void start_shooting(){
		// Paratroopers ignore this call because they begin shooting by themselves after landing.
		if(is_paratrooper){
			return;
		}
		is_running=false;
		current_animation=animations[5];
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.CompareTag("Bullet")){
			Damage temp_dmg=other.gameObject.GetComponent<Damage>();
			if(temp_dmg!=null){

				health_value-=temp_dmg.Damage;
				health_dis_contrl.SendMessage("change_health",health_value);


				// A hit above 80 damage sends explode with this soldier's position to every other
				// object still tagged enemy_soldier; explode then hurts those within 15 units.
				if(temp_dmg.Damage>80){
					GameObject[] temp_soldiers=GameObject.FindGameObjectsWithTag("enemy_soldier");
					if(temp_soldiers.Length>0){
						foreach(GameObject temp_gameObjects in temp_soldiers){
							if(temp_gameObjects!=null && temp_gameObjects!=gameObject){
								temp_gameObjects.SendMessage("explode",transform.position);
							}
						}
					}
				}

			}else{
				// A Bullet-tagged collider without a Damage component always takes 50 off.
				health_value-=50;
				health_dis_contrl.SendMessage("change_health",health_value);
			}
			Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);

			if(health_value<=0 && !is_soldier_dead){
				is_dead=true;
				anim.Stop();
				anim.CrossFade(animations[4],0.1f);
				current_animation=animations[4];
				died_actions();

				// The bullet that made the kill is told to run Active.
				other.gameObject.SendMessage("Active");

			}
		}
	}

	public void damage(){
		if(!is_soldier_dead){
			health_value-=200;
			print("damage is called "+health_value);
			health_dis_contrl.SendMessage("change_health",health_value);
			Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);
			
			if(health_value<=0){
				is_dead=true;
				anim.CrossFade(animations[4],0.01f);
				current_animation=animations[4];
				died_actions();
				
				
			}
		}
	}
	
	public void damage_is(float damage_done){
		if(!is_soldier_dead){
			// The cast truncates the damage, so 12.9 removes 12.
			health_value-=(int)damage_done;
			health_dis_contrl.SendMessage("change_health",health_value);
			Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);
			
			if(health_value<=0){
				is_dead=true;
				anim.CrossFade(animations[4],0.01f);
				current_animation=animations[4];
				died_actions();
				
				
			}
		}
	}
	
	
	
	
	public void explode(Vector3 point){
		if(!is_soldier_dead){
			
			float temp_dist=Vector3.Distance(transform.position,point);
			if(temp_dist<=15){
				// Turning kinematic off and gravity on lets the blast throw the body even when the
				// soldier survives.
				GetComponent<Rigidbody>().isKinematic=false;
				GetComponent<Rigidbody>().useGravity=true;
				
				health_value-=100;
				health_dis_contrl.SendMessage("change_health",health_value);
				Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);
				if(health_value<=0){
					is_dead=true;
					anim[animations[6]].speed=0.8f;
					anim.CrossFade(animations[6],0.01f);
					current_animation=animations[6];
					died_actions();
				
				}
			}
		}
		}
	
	public void die_with_air_strike(){
		if(!is_soldier_dead){
			health_value-=1000;
			health_dis_contrl.SendMessage("change_health",health_value);
			Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);
			if(health_value<=0){
				is_dead=true;
				anim.CrossFade(animations[4],0.01f);
				current_animation=animations[4];
				if(air_strike_explosion!=null){
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
				}
				died_actions();
				
				
			}
		}
	}

	public void died_actions(){
		is_soldier_dead=true;
		// The new tag removes the soldier from later searches for enemy_soldier, such as the
		// explode sweep.
		gameObject.tag="dead_soldier";
		GameManager.soldier_killed+=1;
		InGameGUI temp_gui=GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		temp_gui.update_soldier_killed();
		
		// The object stays for 4 s so the death clip can play.
		Destroy(gameObject,4);
	}
	
	public void my_spawn_id(int id){
		my_pos_id=id;
	}


	
}
