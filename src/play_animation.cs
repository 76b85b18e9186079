/*
 * On each enable, sets play_anim on the WeaponController tagged weapon_controller and starts an
 * intro. The intro is either the start_anim clip or, without a clip, a manual turn of the local
 * Euler angles from start_angle to target_euler_angle. Update clears both flags when the clip
 * stops playing or the angles arrive.
 */
using UnityEngine;

public class play_animation : MonoBehaviour {

	private bool play_anim;
	
	private WeaponController weapon_controller;
	
	public Vector3 target_euler_angle;
	
	public Animation anim;
	
	public Vector3 start_angle = Vector3.zero;
	
	private void OnEnable(){
		play_anim = true;
		weapon_controller = GameObject.FindGameObjectWithTag("weapon_controller").GetComponent<WeaponController>();
		weapon_controller.play_anim = true;
		if(anim != null)
			anim.CrossFade("start_anim", 0.01f);
		else
			transform.localEulerAngles = start_angle;
	}
	
	
	void Start () {
		
	}
	
	
	void Update () {
		if(play_anim){
			if(anim == null){
				// Angles move at up to 100 units per second of combined distance; once within 5
				// units they snap to the target and the intro ends.
				float dist = Vector3.Distance(transform.localEulerAngles, target_euler_angle);
				if(transform.localEulerAngles != target_euler_angle && dist > 5){
					transform.localEulerAngles = Vector3.MoveTowards(transform.localEulerAngles, target_euler_angle, 100 * Time.deltaTime);
				}else{
					transform.localEulerAngles = target_euler_angle;
					
					play_anim = false;
					weapon_controller.play_anim = false;
				}
			}else{
				if(!anim.IsPlaying("start_anim")){
					play_anim = false;
					weapon_controller.play_anim = false;
				}
			}
		}
		
		
	}
}
