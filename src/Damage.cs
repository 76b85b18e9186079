/*
 * A projectile's hit: spawns its explosion where it is and removes the projectile.
 */
using UnityEngine;

public class Damage : DamageBase {

	public GameObject explosion;

	public void show_explosion () {
		Instantiate(explosion, transform.position, Quaternion.identity);
	}

	public void Active () {
		Destroy(gameObject);
	}
}
