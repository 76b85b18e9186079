/*
 * Keeps the first instance alive across scene loads; later copies see the static flag and destroy
 * themselves.
 */
using UnityEngine;

public class infinite_object : MonoBehaviour {

	private static bool objCreated=false;
    
	void Awake () {

		if(!objCreated)
		{
            DontDestroyOnLoad(this.gameObject);
            objCreated = true;
        }
		else
		{
            Destroy(this.gameObject);
        }
		
	}
}
