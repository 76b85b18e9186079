/*
 * Flags an object as a pillar or a blocker and exposes its pillar_new_destination transform
 * through a getter.
 */
using UnityEngine;

public class target_properties : MonoBehaviour {

	public Transform pillar_new_destination;

	public bool is_pillar;
	public bool is_blocker;
	
	void Start () {
	
	}
	

	void Update () {
	
	}

	public Transform get_pillar_new_destination(){
		return pillar_new_destination;
	}


}
