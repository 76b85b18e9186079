/*
 * Fades an Image's alpha from initial_offset to final_offset along a curve whenever it is shown,
 * then reveals a chain of follow-up objects. The objects in next_obj are hidden each time the fade
 * restarts and switched on once when it completes. With should_disable set, the image also hides
 * itself at that point, and the next enable starts the sequence over.
 */
using UnityEngine;
using UnityEngine.UI;
public class curve_fadeout_image : MonoBehaviour {

    [Range(0.0f, 1.0f)]
    public float speed = 1;

    public AnimationCurve curve;

    public bool QuickSlideOnEnable = true;

    public Vector3 quickSlideDistance = new Vector3(-200, 0, 0);

    private Vector3 targetToReach;

    private Vector3 currentPosition;
    
    private bool first_time = true;

    [HideInInspector]
    public float incrementStep;

    private Transform thisTransform;

    private Color initial_color;

    private Color target_color;

    private UnityEngine.UI.Image this_image;

    public bool should_disable;

    /// <summary>
    /// Start and end alpha of the fade, each from 0 to 1.
    /// </summary>
    public float initial_offset = 0.5f;

    public float final_offset = 1.0f;

    public GameObject[] next_obj;

    private bool once;
    // Use this for initialization

    void OnEnable()
    {
        // Skips the first activation, which Start handles.
        if (first_time)
        {
            return;
        }

        // Re-arms the one-time reveal of next_obj for this showing.
        once = false;
        if (next_obj.Length > 0)
        {
            foreach (GameObject obj in next_obj)
            {
                obj.SetActive(false);
            }

        }

        this_image = GetComponent<Image>();

        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, final_offset);

        if (QuickSlideOnEnable == true)
        {

            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, initial_offset);
            incrementStep = 0.0f;
        }

    }

	void Start () {
		first_time = false;

        this_image = GetComponent<Image>();

        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, final_offset);

        if (QuickSlideOnEnable == true)
        {

            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, initial_offset);
            incrementStep = 0.0f;
        }
	}

	// Update is called once per frame
	void Update () {

        if (incrementStep >= 1.0f)
        {
            // SetActive(false) does not end this method, so the follow-up objects are still shown
            // in the same frame.
            if (should_disable)
                this.gameObject.SetActive(false);

            if (!once)
            {
                once = true;
                if (next_obj.Length > 0)
                {
                    foreach (GameObject obj in next_obj)
                    {
                        obj.SetActive(true);
                    }

                }
            }

            return;
            
        }
        // Any time scale at or below 0.9, not only a pause, adds the fixed 0.03 step per frame, so
        // slowed time shortens this fade.
        if (Time.timeScale <= 0.9f)
        {
            incrementStep += 0.03f;
            this_image.color = Vector4.Lerp(this_image.color, target_color, incrementStep);
        }

        // Lerp starts from the current colour, so progress compounds frame to frame.
        this_image.color = Vector4.Lerp(this_image.color, target_color, curve.Evaluate(incrementStep));
        incrementStep += speed * Time.deltaTime;
    }
}
