/*
 * At scene start, turns off shadow casting and receiving on every active MeshRenderer and destroys
 * every MeshCollider, including colliders on objects with no renderer.
 */
using UnityEngine;

public class env_component_toner : MonoBehaviour {


	// Use this for initialization
	void Start () {
		MeshRenderer[] mesh_renderers = FindObjectsOfType(typeof(MeshRenderer)) as MeshRenderer[];

		foreach (MeshRenderer child in mesh_renderers)
		{
			child.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			child.receiveShadows = false;
			if(child.gameObject.GetComponent<MeshCollider>() != null)
			{
				Destroy(child.gameObject.GetComponent<MeshCollider>());
			}

		}

		// This second pass catches MeshColliders on objects that have no MeshRenderer, which the
		// loop above never visits.
		MeshCollider[] mesh_colliders = FindObjectsOfType(typeof(MeshCollider)) as MeshCollider[];

		foreach (MeshCollider child in mesh_colliders)
		{
			Destroy(child);
		}




	}

}
