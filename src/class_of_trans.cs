/*
 * Holds an inspector-filled array of transforms named trasn; Start does nothing.
 */
using UnityEngine;

public class class_of_trans : MonoBehaviour {

	public Transform[] trasn;

	
	
	void Start () {

	}
	

}
