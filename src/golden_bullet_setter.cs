/*
 * Clears the golden-bullet flag on golden_effect_controller when this object starts.
 */
using UnityEngine;

public class golden_bullet_setter : MonoBehaviour {

	// Use this for initialization
	void Start () {
        golden_effect_controller.is_golden_bullet = false;
	}
	
}
