/*
 * Flies a spinning hint toward the enemy given by get_enemy_obj and destroys the hint on arrival,
 * or once that enemy is gone.
 */
using UnityEngine;

public class hint_mover : MonoBehaviour {

	private GameObject enemy_player;
	float speed = 25.0f;

	void Start () {
	
	}
	

	void Update () {

		// A destroyed enemy compares equal to null in Unity, so a removed target also ends the
		// hint.
		if (enemy_player == null) {
			Destroy(gameObject);
			return;
		}else{

			transform.position = Vector3.MoveTowards(transform.position, enemy_player.transform.position, speed*Time.deltaTime);
			transform.Rotate(100.0f*Time.deltaTime, 0, 0);
		}

		// Within one step, MoveTowards lands exactly on the target, so exact equality detects
		// arrival.
		if(transform.position == enemy_player.transform.position){
			Destroy(gameObject);
		}
	
	}


	public void get_enemy_obj(GameObject enemy_to_reach){
		enemy_player = enemy_to_reach;
	}
}
