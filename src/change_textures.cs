/*
 * Unless not_random is set, Start picks a random texture for this object's skinned mesh and writes
 * the chosen index to text_no on the root's enemy_damage component; change_tex applies a given
 * index directly.
 */
using UnityEngine;

public class change_textures : MonoBehaviour {

	public bool not_random;

	public Texture[] textures;

	void Start () {

		if(not_random){
			return;
		}
		// Integer Random.Range excludes the upper bound, so with three textures the index is 0, 1
		// or 2.
		int texture_number = Random.Range(0, textures.Length);

		SkinnedMeshRenderer renderer1 = gameObject.GetComponent<SkinnedMeshRenderer>();
		renderer1.material.mainTexture = textures[texture_number];

		if(transform.root.gameObject.GetComponent<enemy_damage>() != null){
			transform.root.gameObject.GetComponent<enemy_damage>().text_no = texture_number;
		}
	}
	
	
	void Update () {
	
	}

	public void change_tex(int no){

		SkinnedMeshRenderer renderer1 = gameObject.GetComponent<SkinnedMeshRenderer>();
		// The index is used as given, with no range check.
		renderer1.material.mainTexture = textures[no];
	}



}
