/*
 * A test target whose damage method only prints a message and ignores the amount.
 */
using UnityEngine;

public class test_enemy_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void damage(int damage_amount){
		print("I got damage");
	}
}
