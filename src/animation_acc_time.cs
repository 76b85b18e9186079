/*
 * Slows the named clip on this object's Animation component to 30 percent speed when the scene
 * starts.
 */
using UnityEngine;

public class animation_acc_time : MonoBehaviour {

    private Animation anim_com;
    public string animation_name;

	// Use this for initialization
	void Start () {
        anim_com = this.GetComponent<Animation>();
        anim_com[animation_name].speed = 0.3f;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
