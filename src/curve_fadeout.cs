/*
 * Fades a RawImage up to full alpha along an animation curve each time it is shown. Start runs the
 * first fade from half alpha, and later enables restart it from zero alpha. Update blends toward
 * the target until incrementStep reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class curve_fadeout : MonoBehaviour {

    [Range(0.0f, 1.0f)]
    public float speed = 1;

    public AnimationCurve curve;

    public bool QuickSlideOnEnable = true;

    public Vector3 quickSlideDistance = new Vector3(-200, 0, 0);

    private Vector3 targetToReach;

    private Vector3 currentPosition;

    private bool first_time = true;

    private float incrementStep;

    private Transform thisTransform;

    private Color initial_color;

    private Color target_color;

    private UnityEngine.UI.RawImage this_image;
    // Use this for initialization

    void OnEnable()
    {
		// OnEnable runs before Start on the first activation; returning here leaves that first
		// setup to Start.
		if(first_time)
		{
			return;
		}
        this_image = GetComponent<RawImage>();

        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 1);

        if (QuickSlideOnEnable == true)
        {

            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 0);
            incrementStep = 0.0f;
        }

    }

	void Start () {
		first_time = false;

        this_image = GetComponent<RawImage>();

        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 1);

        if (QuickSlideOnEnable == true)
        {

            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 0.50f);
            incrementStep = 0.0f;
        }
	}

	// Update is called once per frame
	void Update () {

        

        if (incrementStep >= 1.0f)
        {
            return;
        }
        // With time nearly stopped, deltaTime is close to zero, so a fixed 0.03 per frame keeps
        // the fade moving while paused, finishing in about 34 frames.
        if (Time.timeScale <= 0.1f)
        {
            incrementStep += 0.03f;
            this_image.color = Vector4.Lerp(this_image.color, target_color, incrementStep);
        }

        // Lerp starts from the current colour, so each frame closes a curve-weighted share of the
        // remaining gap rather than following the curve exactly.
        this_image.color = Vector4.Lerp(this_image.color, target_color, curve.Evaluate(incrementStep));
        // The fade lasts 1/speed seconds of scaled time, for example 2 s at speed 0.5.
        incrementStep += speed * Time.deltaTime;
    }
}
