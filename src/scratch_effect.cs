/*
 * Plays a two-step scratch: first the child image's fill grows from 0 to 1 over about 0.25
 * seconds, then the object stretches from unit scale toward a random target 2.5 to 3 wide and 1 to
 * 1.3 tall over about 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class scratch_effect : MonoBehaviour {

	public Image child_image;
	Image my_image;

	bool lerper_timer_called = false;	
	float lerper;

	float time_of_scrath = 0.25f;
	float time_of_scaling = 1.5f;

	float smoother = 0.02f;
	float scrath_lerper;
	float scaling_lerper;

	Vector3 final_scale;
	Vector3 initial_scale = new Vector3(1,1,1);
	// Use this for initialization
	void Start () {
		final_scale = new Vector3(Random.Range(2.5f,3f),Random.Range(1f,1.3f),1);
		transform.localScale = initial_scale;
		child_image.fillAmount = 0;
		my_image = gameObject.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		// Vector3.Lerp clamps its step to 1, so the scale lands exactly on final_scale and this
		// check then stops all further work.
		if(transform.localScale.x >= final_scale.x){return;}
		if(child_image.fillAmount <= 0.99f){
			// At 60 frames per second each frame adds about 0.0167 / 0.25, roughly 0.067, so the
			// fill completes in about 15 frames.
			scrath_lerper += Time.deltaTime / time_of_scrath;
			child_image.fillAmount = Mathf.Lerp(0,1,scrath_lerper);
		}else{
			scaling_lerper += Time.deltaTime / time_of_scaling;
			transform.localScale = Vector3.Lerp(initial_scale,final_scale,scaling_lerper);
		}

	}

	IEnumerator move_lerper_with_time(float seconds){
		float time_incrementer = smoother/seconds;
		lerper = 0;
		while(lerper < 1){
			lerper += time_incrementer;
			yield return new WaitForSeconds(time_incrementer);
		}
		lerper_timer_called = false;
	}
}
