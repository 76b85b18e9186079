/*
 * Once allow_rotate is called, turns the object 100 degrees about y every frame until
 * disallow_rotate. The step is per frame, not per second, so the speed follows the frame rate.
 */
using UnityEngine;
using System.Collections;

public class testing : MonoBehaviour {

	private bool can_rotate;
	public GameObject obj;

	private float y_pos;
	void Start () {

		StartCoroutine (create_obj());
	}
	
	IEnumerator create_obj(){

		yield return new WaitForSeconds (3.0f);


	}


	void Update () {
	
		if (can_rotate) {
			rotate();
		}
	}


	public void rotate(){
		transform.Rotate (0, 100, 0);
	}

	public void allow_rotate(){
		can_rotate = true;
	}

	public void disallow_rotate(){
		can_rotate = false;
	}
}
