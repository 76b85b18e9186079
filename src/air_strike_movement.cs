/*
 * Flies an air-strike object over the player. Start places it 50 units behind the player, along
 * its own local forward, and aims it at the player. After 1.5 seconds, Update moves it toward a
 * point 150 units ahead at 120 units per second. The first moving frame starts the coroutine that
 * hits every enemy. The object destroys itself 8 seconds after Start in every case.
 */
using UnityEngine;
using System.Collections;

public class air_strike_movement : MonoBehaviour {
	private Transform player_trans;
	private Vector3 start_pos;
	private Vector3 final_pos;
	private bool can_move;
	private bool call_destruction;
	// Use this for initialization
	void Start () {

		if(GameObject.FindGameObjectWithTag("Player")){
		player_trans = GameObject.FindGameObjectWithTag("Player").transform;
			start_pos = player_trans.position - transform.forward * 50;
			final_pos = player_trans.position + transform.forward * 150;
			transform.position = start_pos;
			transform.LookAt(player_trans.position);

			if(null != GameObject.FindGameObjectWithTag("interactive_sound")){
				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_request_air_support");
			}

			Invoke("make_runable",1.5f);
			Destroy(gameObject,8);
		} else {
			Debug.Log("Player not found");
			Destroy(gameObject,8);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(false == can_move){
			return;
		}

		if(null != player_trans){
			// The 200-unit flight takes about 1.7 seconds.
			transform.position = Vector3.MoveTowards(transform.position,final_pos,120*Time.deltaTime);
			if(false == call_destruction){
				call_destruction =true;
				StartCoroutine(destroy_all_enemies());
			}
		}

	}

	public void make_runable(){
		can_move = true;
	}

	public IEnumerator destroy_all_enemies(){
		GameObject[] enemy_soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");

		if(enemy_soldiers.Length>0){
			foreach(GameObject enemy_obj in enemy_soldiers){
				if(null != enemy_obj){
					enemy_obj.SendMessage("die_with_air_strike",SendMessageOptions.DontRequireReceiver);
				}
				// One soldier per 0.1 seconds, so ten soldiers take one second.
				yield return new WaitForSeconds(0.1f);
			}
		}

		GameObject[] enemy_infantry = GameObject.FindGameObjectsWithTag("Enemy");

		if(enemy_infantry.Length>0){
			foreach(GameObject obj in enemy_infantry){
				// All Enemy-tagged objects are damaged in one frame, after the soldiers.
				obj.SendMessage("damage",1000);
			}
		}
	}
}
