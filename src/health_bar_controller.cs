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
        float dummy_val = health_value / 100f;

        dummy_val = Mathf.Clamp01(dummy_val);

        float dummy_val_for_transform = (1f - dummy_val);

        dummy_val_for_transform = dummy_val_for_transform + (dummy_val_for_transform * 0.5f);

        dummy_val_for_transform = dummy_val_for_transform * -1;

        fg_object.transform.localScale = new Vector3(dummy_val,1f,1f);
        fg_object.transform.localPosition = new Vector3(dummy_val_for_transform, 0f, 0f);

    }

}
