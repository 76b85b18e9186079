/*
 * Once start_backing is called, this object flies back to the object tagged Player while turning
 * each frame to face the given target. Within 5 units of the player it clears
 * golden_effect_controller.is_golden_bullet and destroys itself.
 */
using UnityEngine;

public class goBack_to_player : MonoBehaviour {
	[HideInInspector]
	public bool start_going_back;

	GameObject target_obj;

	Transform player_trans;
	/// <summary>
	/// This is in units per second, so at 60 frames per second each step moves 5 units.
	/// </summary>
	float speed = 300f;

	// Use this for initialization
	void Start () {
		// This runs once and needs an object tagged Player in the scene.
		player_trans = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(start_going_back){				
			if(target_obj!=null)
			transform.LookAt(target_obj.transform.position);

			transform.position = Vector3.MoveTowards(transform.position,player_trans.position,speed*Time.deltaTime);

			float distance = Vector3.Distance(transform.position,player_trans.position);

			if(distance<5 || transform.position==player_trans.position){
				start_going_back = false;
				finish_the_camera();
			}
		}
	}

	public void finish_the_camera(){
		golden_effect_controller.is_golden_bullet = false;
		Destroy(gameObject);
	}

	public void start_backing(GameObject target_to_look){
		start_going_back = true;
		target_obj = target_to_look;
	}
}
