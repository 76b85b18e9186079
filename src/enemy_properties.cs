using UnityEngine;

public class enemy_properties : MonoBehaviour {
	
	private int my_id;

	// Use this for initialization
	void Start () {
	
	}

	// receive the spawn id of this enemy
	public void my_spawn_id(int id){
		my_id = id;
	}
}
