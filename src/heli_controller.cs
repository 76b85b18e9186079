using UnityEngine;

public class heli_controller : MonoBehaviour {
	
	public GameObject weapon;

	public GameObject air_strike_explosion;

	private Transform player;

	private bool flying;

	private int counter = 0;

	private bool need_rotation;

	private bool is_destroyed;

	private int total_health;

	// to select a random position in heli_dest_pos
	private Transform temp_target;

	private int my_pos_id = -1;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		class_of_trans clas_dest = GameObject.FindGameObjectWithTag("heli_dest_pos").GetComponent<class_of_trans>();
		int rand_dest;
		// if there's chance to generated heli's with the same spawn pos, than select a random dest to avoid it
		if(my_pos_id == -1 || my_pos_id >= clas_dest.trasn.Length   ){
			rand_dest = Random.Range(0, clas_dest.trasn.Length);
		} else {
			rand_dest = my_pos_id;
		}
		temp_target = clas_dest.trasn[rand_dest];
		flying = true;
		total_health = 24;
	}
	
	// Update is called once per frame
	void Update () {
		if(flying){
			Quaternion targetRotation = Quaternion.LookRotation(temp_target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.03f);
			transform.Translate(Vector3.forward * 8f * Time.deltaTime);
			need_rotation = true;
		} else {
			if(need_rotation){
				// face towards player
				Quaternion targetRotation = Quaternion.LookRotation(player.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.06f);
				Vector3 targetDir = (player.position - transform.position).normalized;
				float dot = Vector3.Dot(targetDir, transform.forward);
				if(dot > 0.95f){
					transform.LookAt(player);
					need_rotation = false;
					if(weapon != null){
						weapon.SendMessage("start_firing");
					}
				}

			}
			return;
		}

		// check whether the heli has reached its target
		counter ++;
		if(counter >= 7){
			float distance_target = Vector3.Distance(transform.position, temp_target.position);
			if(distance_target < 20f){
				flying = false;
			}
		}
	}

	// destroy the heli and count it as destroyed
	public void explode(){
		if(!is_destroyed){
			is_destroyed = true;
			GameManager.heli_destroyed ++;
			Destroy(gameObject);		
		}
	}

	// damage with different level of dammages, to make the heli destroyed
	public void damage(int damage_amount){
		if(is_destroyed){
			return;
		}
		total_health -= damage_amount;
		if(total_health < 0 && !is_destroyed){
			is_destroyed = true;
			GameManager.heli_destroyed ++;
			if(air_strike_explosion != null){
				Instantiate(air_strike_explosion, transform.position, Quaternion.identity);
			}
			Destroy(gameObject);
		}
	}

	// receive the spawn id of this heli
	public void my_spawn_id(int id){
		my_pos_id = id;
	}
}
