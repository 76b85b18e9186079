/*
 * Spins the object about the local axis named in rotate_along at speed degrees per second; for any
 * other value it logs a message each frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	public string rotate_along = "y";

	public float speed = 10;


	void Start () {
	
	}
	

	void Update () {
		
		if(rotate_along == "y"){
			transform.Rotate(0, speed * Time.deltaTime, 0);
		}else if(rotate_along == "x"){
			transform.Rotate(speed * Time.deltaTime, 0.0f, 0.0f);

		}else if(rotate_along == "z"){
			transform.Rotate(0.0f, 0.0f, speed*Time.deltaTime);
		}else {
			
			print("please! check your cordinate for rotating for " + gameObject.name);
			
		}
		
	}
}
