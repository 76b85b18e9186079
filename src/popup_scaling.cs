/*
 * Pops an object in by scaling it uniformly from initial_scale_factor to final_scale_factor along
 * a curve whenever it is shown, keeping next_obj hidden until the pop completes. Start handles the
 * first showing and OnEnable every later one, and both reset progress to zero. With
 * is_sound_depended set, it plays hit_sound when sound is not muted, ties progress to the clip's
 * length and spawns sound_end_effect once partway through.
 */
using UnityEngine;

public class popup_scaling : MonoBehaviour {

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

    private Vector3 start_scale;

    private Vector3 final_scale;

    public float initial_scale_factor;

    public float final_scale_factor;

    public GameObject[] next_obj;

    private bool once;

    private bool effect_once;

	public bool is_sound_depended;

	public AudioClip hit_sound;

	private AudioSource sound_player;

	/// <summary>
	/// Length in seconds of the last hit_sound played; it sets how fast progress advances in sound
	/// mode.
	/// </summary>
	private float sound_time;

	public GameObject sound_end_effect;

	public float instantiate_z_pos = -22;

    // Use this for initialization

    void OnEnable()
    {
		// The first activation is left to Start, which runs after this.
		if(first_time)
		{
			return;
		}
        once = false;
        effect_once = false;
        if (next_obj.Length > 0)
        {
            foreach(GameObject obj in next_obj)
            {
                obj.SetActive(false);
            }
            
        }


        thisTransform = GetComponent<Transform>();

        targetToReach = thisTransform.position;

        if (QuickSlideOnEnable == true)
        {

            transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);
            incrementStep = 0.0f;

			if(is_sound_depended)
			{
				if(GameManager1.isSoundMute == false)
				{
					// GetComponent finds the AudioSource that must be on the same object to play
					// the hit.
					sound_player = GetComponent<AudioSource>();
					sound_player.PlayOneShot(hit_sound, 1f);
					sound_time = hit_sound.length;
					once = false;
				}
			}
        }

    }

	void Start () {
		first_time = false;

		once = false;
		if (next_obj.Length > 0)
		{
			foreach(GameObject obj in next_obj)
			{
				obj.SetActive(false);
			}

		}

		if (QuickSlideOnEnable == true)
		{

			transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);
			incrementStep = 0.0f;

			if(is_sound_depended)
			{
				if(GameManager1.isSoundMute == false)
				{
					sound_player = GetComponent<AudioSource>();
					sound_player.PlayOneShot(hit_sound, 1f);
					sound_time = hit_sound.length;

				}
			}
		}
	}

	// Update is called once per frame
	void Update () {

        // Once progress reaches 1, next_obj is switched on a single time and the scale is left
        // alone.
        if (incrementStep >= 1.0f)
        {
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
        // While time is nearly stopped, a fixed 0.03 per frame keeps the pop moving on top of the
        // normal step.
        if (Time.timeScale <= 0.1f)
        {
            incrementStep += 0.03f;
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
        }

		if(is_sound_depended)
		{
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
			// Progress follows the clip. With a 2 s sound, each frame adds deltaTime/2, so the pop
			// completes as the clip ends.
			incrementStep += Time.deltaTime/sound_time;

			// At 30% of the clip, which is 0.6 s for a 2 s sound, the effect is spawned once at
			// the popup's x and y but at instantiate_z_pos depth.
			if(incrementStep >= 0.3f && !effect_once)
			{
				effect_once = true;
				Instantiate(sound_end_effect, new Vector3(transform.position.x, transform.position.y, instantiate_z_pos),  Quaternion.identity);

			}
		}

		else
		{
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
			// Without sound, the pop lasts 1/speed seconds of scaled time.
			incrementStep += speed * Time.deltaTime;
		}
    }
}
