/*
 * The damage a projectile deals on a hit, read by what it hits.
 */
using UnityEngine;

public class DamageBase : MonoBehaviour {

	public int Damage = 100;
}
