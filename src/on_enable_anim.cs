/*
 * Each time the object is enabled, cross-fades to the named clip and turns the object off again
 * once the clip's length has passed.
 */
using UnityEngine;
using System.Collections;

public class on_enable_anim : MonoBehaviour {

	public string anim_name = "fired_anim_1";
	Animation anim;

	void Awake(){
		anim = gameObject.GetComponent<Animation>();
	}

	void OnEnable () {
		anim.CrossFade(anim_name);
		StartCoroutine(wait_for_animation(anim[anim_name].length));
	}

	public IEnumerator wait_for_animation(float length){
		yield return new WaitForSeconds(length);
		gameObject.SetActive(false);
	}
}
