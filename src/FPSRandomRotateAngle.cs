/*
 * Adds a random rotation on the chosen axes each time the object is enabled.
 */
using UnityEngine;

public class FPSRandomRotateAngle : MonoBehaviour {
    public bool RotateX = false;
    public bool RotateY = false;
    public bool RotateZ = true;

    private Transform t;

    void Awake() {
        t = transform;
    }

    void OnEnable() {
        Vector3 Angle = Vector3.zero;

        if (RotateX ) {
            Angle.x = Random.Range(0, 360);
        }
        if (RotateY) {
            Angle.y = Random.Range(0, 360);
        }
        if (RotateZ) {
            Angle.z = Random.Range(0, 360);
        }
        // Rotate adds to the current rotation, so repeated enables build on each other, and the
        // integer Range gives whole degrees from 0 to 359.
        t.Rotate(Angle);
    }
}
