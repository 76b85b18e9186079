/*
 * Base of the camera image effects: the effect's shader and the material made once from it.
 */
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {

	public Shader shader;
	private Material effect_material;

	protected Material material {
		get {
			if (effect_material == null) {
				effect_material = new Material(shader);
			}
			return effect_material;
		}
	}
}
