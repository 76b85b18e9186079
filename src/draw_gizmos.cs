/*
 * In the editor, draws a solid sphere of radius 0.4 at the object's position in the chosen colour.
 */
using UnityEngine;

public class draw_gizmos : MonoBehaviour {

	public Color color = Color.white;

	void OnDrawGizmos(){
		Gizmos.color = color;
		Gizmos.DrawSphere (transform.position, 0.4f);
		
	}
}
