using UnityEngine;
using System.Collections;

public class force_to_rigidbody : MonoBehaviour {

	public float force = 5f;
	// Use this for initialization
	void Start () {
		force = -7f;
		GetComponent<Rigidbody>().AddRelativeForce(force * Vector3.left);
		Invoke("make_kinematics", 2.5f);
	}

	IEnumerator make_kinematics(){
		yield return new WaitForSeconds(1.5f);
		GetComponent<Rigidbody>().isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Rigidbody>().AddRelativeForce(force * Vector3.left);
	}
}
