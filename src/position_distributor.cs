/*
 * Hands out destination points to enemy movement and attack scripts and tracks which points are
 * taken. Wandering points come from the inspector; attack points are copied in Start from the
 * dest_positions component on the object tagged dest_pos. Each list has a parallel lock array. A
 * caller passes its current index, or -1, so that index is released while a random free one is
 * chosen, and the result is delivered by calling back into the caller's script. Start must run
 * before any request.
 */
using UnityEngine;
using System.Collections;

public class position_distributor : MonoBehaviour {

	public Transform[] wandering_pos;

	[HideInInspector]
	public bool[] pos_free_lock_wand;

	private int counter_wand;

	private Transform[] attacking_positions ;
	private bool[] pos_free_lock_attacking;
	private int counter_attack_pos;

	private int counter;

	void Start () {
		// New bool arrays already hold false, so every wandering point starts free.
		pos_free_lock_wand = new bool[wandering_pos.Length];
		for(int i = 0 ; i < pos_free_lock_wand.Length ; i++){
			pos_free_lock_wand[i] = false;

		}


		dest_positions destination_pos_obj = GameObject.FindGameObjectWithTag ("dest_pos").GetComponent<dest_positions> ();
		attacking_positions = new Transform[destination_pos_obj.dest_pos.Length];
		int temp_counter = 0;
		foreach(Transform t in destination_pos_obj.dest_pos){
			attacking_positions[temp_counter] = t;
			temp_counter ++;
		}

		pos_free_lock_attacking = new bool[attacking_positions.Length];
	}

	void Update () {
	
	}


	public void get_random_position(enemy_movement1 move_script, int recieve){
		counter_wand = Random.Range(0, wandering_pos.Length);
		// Draws again until a free point comes up or the caller's own point is drawn, in which
		// case the caller keeps it; returning needs a free point or a valid recieve.
		while(pos_free_lock_wand[counter_wand] == true && counter_wand != recieve){
			counter_wand =	Random.Range(0, wandering_pos.Length);
			
		}
		
		// The old point is freed before the new one is locked, so a redrawn same index ends up
		// locked again.
		if(recieve != -1){
			pos_free_lock_wand[recieve] = false;
		}
		
		pos_free_lock_wand[counter_wand] = true;
		
		move_script.set_next_firing_pos(wandering_pos[counter_wand], counter_wand);
	}


	public void get_random_pos_2(enemy_movement2 move_script, int recieve){

		// Same draw as get_random_position, but the chosen point is not marked locked here.
		counter_wand = Random.Range(0, wandering_pos.Length);
		while(pos_free_lock_wand[counter_wand] == true && counter_wand != recieve){
			counter_wand = Random.Range(0, wandering_pos.Length);
		}


		if(recieve != -1){
			pos_free_lock_wand[recieve] = false;
		}

		move_script.next_pos_is(wandering_pos[counter_wand], counter_wand);
	}

	public void get_random_attacking_pos_2(enemy_attacking_1 attack_script, int recieve){
		counter_attack_pos = Random.Range(0, attacking_positions.Length);
		// One draw plus up to four retries; after the fourth retry counter is 5, and the request
		// is deferred even if that last draw was free.
		counter = 1;
		while(pos_free_lock_attacking[counter_attack_pos] == true && counter_attack_pos != recieve && counter <=4){
			counter ++;
			counter_attack_pos = Random.Range(0, attacking_positions.Length);
		}

		if(counter > 4){
			// Deferring spreads further retries over later frames instead of blocking this one.
			StartCoroutine(give_position(attack_script, recieve));
			return;
		}
		
		if(recieve != -1){
			pos_free_lock_attacking[recieve] = false;
		}
		
		pos_free_lock_attacking[counter_attack_pos] = true;
		
		attack_script.next_pos_is(attacking_positions[counter_attack_pos], counter_attack_pos);
	}

	public IEnumerator give_position(enemy_attacking_1 attack_script, int recieve){
		// Each retry waits a frame, so points freed meanwhile by release_attacking_pos can be
		// picked.
		yield return null;

		counter_attack_pos = Random.Range(0, attacking_positions.Length);
		while(pos_free_lock_attacking[counter_attack_pos] == true && counter_attack_pos != recieve){
			counter_attack_pos = Random.Range(0, attacking_positions.Length);
			yield return null;
		}
		
		if(recieve != -1){
			pos_free_lock_attacking[recieve] = false;
		}
		
		pos_free_lock_attacking[counter_attack_pos] = true;
		
		attack_script.next_pos_is(attacking_positions[counter_attack_pos], counter_attack_pos);
	}



	public void release_wand_pos(int no){

		// Out-of-range indices, including the -1 that callers use for none, are ignored.
		if(no >= pos_free_lock_wand.Length || no < 0){
			return;
		}
		pos_free_lock_wand[no] = false;
	}

	public void release_attacking_pos(int no){
		if(no >= pos_free_lock_attacking.Length || no < 0){
			return;
		}
		pos_free_lock_attacking[no] = false;
	}
}
