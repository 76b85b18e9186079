/*
 * While can_vibrate is set, moves the object along x at 10 units per second between 3 units left
 * and 3 units right of its starting x.
 */
using UnityEngine;

public class testing1 : MonoBehaviour {

	private float intial_x;
	private float start_x;
	private float final_x;

	private bool flag_reached;

	private Vector3 start;
	private Vector3 end;

	public bool can_vibrate;

	
	void Start () {

		intial_x = transform.position.x;

		// With a start x of 5, the object heads first to 8, then to 2, then back to 8.
		start_x = intial_x - 3.0f;
		final_x = intial_x + 3.0f;

		start = new Vector3 (start_x, transform.position.y, transform.position.z);
		end = new Vector3 (final_x, transform.position.y, transform.position.z);
	
	}
	

	void Update () {

		if (can_vibrate) {
						vibrate ();
				}
	
	}

	public void vibrate(){

		// Only end steers the motion; each flip swaps end between final_x and start_x.
		transform.position = Vector3.MoveTowards (transform.position, end, 10.0f*Time.deltaTime);


		// MoveTowards lands exactly on its target, so exact comparison detects each end.
		// flag_reached records which leg is running, so each branch flips direction only once per
		// arrival.
		if(transform.position.x == final_x && !flag_reached){
			flag_reached = true;
			start = new Vector3(final_x, transform.position.y, transform.position.z);
			end = new Vector3(start_x, transform.position.y, transform.position.z);
		}

		if(flag_reached){
			if(transform.position.x == start_x){
				flag_reached = false;
				start = new Vector3(start_x, transform.position.y, transform.position.z);
				end = new Vector3(final_x, transform.position.y, transform.position.z);
			}
		}
	}

	public void allow_vibrate(){
		can_vibrate = true;
	}

	public void disallow_vib(){
		can_vibrate = false;
	}
}
