/*
 * Copies particlesScale when the object starts, in edit mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FPSParticleSystemScaler : MonoBehaviour {
    private float oldScale;
    public float particlesScale = 1f;

    void Start() {
        oldScale = particlesScale;
    }
    void Update() {
    }
}
