/*
 * Full-screen edge filter that hands its threshold to the shader and draws each camera image
 * through the base material.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase {
	public float threshold = 0.2f;
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// The value is squared before use, so 0.2 reaches the shader as 0.04.
		material.SetFloat("_Treshold", threshold*threshold);
		Graphics.Blit (source, destination, material);
	}
}
