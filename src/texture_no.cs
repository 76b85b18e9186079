/*
 * Forwards a texture index to obj's change_tex by SendMessage.
 */
using UnityEngine;

public class texture_no : MonoBehaviour {

	public GameObject obj;

	
	
	void Start () {
	

	}

	public void texture_is(int no){

		obj.SendMessage("change_tex", no);

	}

}
