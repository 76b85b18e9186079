/*
 * Shows health as a bar that shrinks from full width to zero and slides left as it shrinks.
 */
using UnityEngine;
using UnityEngine.UI;

public class health_bar_controller : MonoBehaviour 
{
    Image fg_image_bar;
    public GameObject fg_object;
    

	// Use this for initialization
	void Awake () 
    {
        fg_image_bar = gameObject.GetComponent<Image>();
	}

    public void change_health(int health_value)
    {
        // For example, 70 gives a scale of 0.7, then 0.3, 0.45, and finally a position of -0.45; 0
        // gives a scale of 0 at -1.5.
        float health_fraction = health_value / 100f;

        // Values below 0 or above 100 are clamped to an empty or full bar.
        health_fraction = Mathf.Clamp01(health_fraction);

        float fg_position_x = (1f - health_fraction);

        fg_position_x = fg_position_x + (fg_position_x * 0.5f);

        fg_position_x = fg_position_x * -1;

        fg_object.transform.localScale = new Vector3(health_fraction,1f,1f);
        fg_object.transform.localPosition = new Vector3(fg_position_x, 0f, 0f);

    }

}
