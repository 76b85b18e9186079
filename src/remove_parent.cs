/*
 * Detaches its object from its parent at Start, making it a scene root.
 */
using UnityEngine;

public class remove_parent : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.gameObject.transform.parent = null;
	}
}
