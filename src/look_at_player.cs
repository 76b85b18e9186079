/*
 * Turns the object toward the object tagged Player, covering 10% of the remaining rotation each
 * frame, so the turn rate follows the frame rate.
 */
using UnityEngine;

public class look_at_player : MonoBehaviour {

	private Transform player;

	void Start () {
	
		player  = GameObject.FindGameObjectWithTag ("Player").transform;

	}
	

	void Update () {

		Quaternion wanted_rot = Quaternion.LookRotation (player.position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, wanted_rot, 0.1f);

	}
}
