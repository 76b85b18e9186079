/*
 * Launches its missile prefab from here along its forward, at most once per fire interval.
 */
using UnityEngine;

public class WeaponLauncher : MonoBehaviour {

	public GameObject missile;
	public float fire_interval = 1f;
	public float speed = 50f;

	private float next_fire_time;

	public void Shoot () {
		if (Time.time < next_fire_time) {
			return;
		}
		next_fire_time = Time.time + fire_interval;
		GameObject missile_obj = Instantiate(missile, transform.position, transform.rotation);
		missile_obj.GetComponent<Rigidbody>().velocity = transform.forward * speed;
	}
}
