/*
 * Turns its object off a set number of seconds after each enable.
 */
using UnityEngine;

public class diable_after : MonoBehaviour {

	public float disable_after = 1.5f;

	void OnEnable(){
		Invoke("disable",disable_after);
	}
	public void disable(){
		gameObject.SetActive(false);
	}
}
