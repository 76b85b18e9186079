/*
 * Detaches the object from its parent at Start, making it a scene root.
 */
using UnityEngine;

public class disbale_parent : MonoBehaviour {

	
	void Start () {

		transform.parent = null; 
	}
	

}
