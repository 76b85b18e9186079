using UnityEngine;

public class enemy_damage : MonoBehaviour {
	// health for the enemy
	private int health_value = 100;

	// flag to check whether damge is done by force or by normal damage
	private bool state_is;

	// flag to check whether enemy is died or not
	[HideInInspector]
	public bool is_dead;

	// animator
	public Animator animator;

	// navmesh agent of this enemy
	private UnityEngine.AI.NavMeshAgent navmesh;

	private int spwn_id_is;

	[HideInInspector]
	public int text_no;

	// gameobject for spawning in game - blood
	public GameObject blood_prefab;

	// gameobject for spawning in game - dead rag doll
	public GameObject dead_rag_doll;

	// explosion prefeb
	public GameObject explosion_prefeb;

	// health display controller
	public GameObject health_dis_contrl;

	// barrel explosion gameobject
	public GameObject barrel_explosion;

	void Start () {
		animator = GetComponentInChildren<Animator>();
		navmesh = GetComponent<UnityEngine.AI.NavMeshAgent>();

	}
	
	void Update () {
	
	}

	public void damage_is(float damage_done){
		if(is_dead == false){
			health_value -= (int)damage_done;
			Instantiate(blood_prefab, transform.position, Quaternion.identity);
			health_dis_contrl.SendMessage("change_health", health_value);
			if(health_value <= 0){
				is_dead = true;
				died_actions();
			} else {
				if(GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled){
					GetComponent<enemy_movement2>().hit_play_2();
				}
				if(GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled){
					GetComponent<enemy_attacking_1>().play_hit_2();
				}
			}
		}
	}

	// to do actions when enemy died, release the position if it has occupied anywhere and destroy it
	public void died_actions(){
		if(GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled){
			GetComponent<enemy_movement2>().release_position();
		}
		if(GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled){
			GetComponent<enemy_attacking_1>().release_position();
		}
		gameObject.tag = "dead_soldier";
		GameManager.soldier_killed++;
		InGameGUI gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		gui_script.update_soldier_killed();

		if(GameObject.FindGameObjectWithTag("interactive_sound") != null){
			GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_you_spotted");
		}

		GameObject dead_rag_doll_is = Instantiate(dead_rag_doll, transform.position, transform.rotation);
		if(dead_rag_doll_is != null){
			dead_rag_doll_is.SendMessage("texture_is", text_no);
		}
		destroy_me();
	}

	// destroy me
	public void destroy_me(){
		Destroy(gameObject);
	}

	// if a barrel has oil is destroyed, so die the enemy with 'hit' and spawn a barrel_explosion_prefeb
	public void die_with_barrel_explosion(){
		damage_is(1000f);
		Instantiate(barrel_explosion, transform.position, Quaternion.identity);
	}

	// trigger to die with air strike immediately
	public void die_with_air_strike(){
		damage_is(1000f);
		Instantiate(explosion_prefeb, transform.position, Quaternion.identity);
	}

	// activate the mover and attacking controllers
	public void start_shooting(){
		if(GetComponent<enemy_movement1>() != null){
			GetComponent<enemy_movement1>().start_firing();
			animator.SetBool("scared_run", true);
		}
		if(GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled){
			GetComponent<enemy_movement2>().start_action();
		}
	}

	// receiver for the spawn id message from the soldier spawner, the id is not used
	public void my_spawn_id(){
	}

	// to stop the navmesh_agent of this enemy
	public void golden_shot_stop_navmesh_agent(){
		if(GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled){
			GetComponent<enemy_movement2>().stop_movement();
		}
		if(GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled){
			GetComponent<enemy_attacking_1>().stop_movement();
		}
	}
	
}
