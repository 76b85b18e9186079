/*
 * Fires the player's Gun while the fire button is held and the InGameGUI allows firing.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour {

	private Gun gun_script;
	private InGameGUI gui_script;

	void Start () {
		gun_script = GetComponent<Gun>();
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}

	public void shoot_pressed () {
		if (gui_script.Mode != 0 || !gui_script.can_fire) {
			return;
		}
		gun_script.fire();
	}
}
