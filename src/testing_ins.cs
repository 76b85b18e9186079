/*
 * Every three seconds, spawns obj at this object's x and z. The heights go -1.39, -0.39, 0.61 and
 * so on, because the coroutine restarts itself after each spawn.
 */
using UnityEngine;
using System.Collections;

public class testing_ins : MonoBehaviour {

	public GameObject obj;

	private float y_pos = -1.39f;

	
	void Start () {

		StartCoroutine (create_obj ());
	
	}
	
IEnumerator create_obj(){
		
		yield return new WaitForSeconds (3.0f);
		
		Instantiate (obj, new Vector3 (transform.position.x, y_pos, transform.position.z), Quaternion.identity);
		y_pos += 1.0f;
		
		StartCoroutine (create_obj ());
		
	}

}
