/*
 * Drives the slow-motion golden shot at the last enemy. On creation it halts enemies, halves game
 * speed and hides the zoom panel. The spawner then sends the target point and object, and
 * start_moving begins the flight and the camera animation. Update carries the bullet to the target
 * while easing time toward 0.1, and on arrival it damages the target, restores time, releases the
 * camera and destroys the bullet.
 */
using UnityEngine;

public class golden_effect_controller : MonoBehaviour {

    /// <summary>
    /// Static, so one value is shared by every instance; golden_bullet_setter clears it.
    /// </summary>
    public static bool is_golden_bullet;
    public GameObject cam_object;

    private float speed_of_bullet = 200;
    private float bullet_damage_value = 10;
    private float time_of_lerper = .25f;
    private Vector3 final_target;
    private GameObject final_gb;
    private bool start_movement;

    //shake var
    private GameObject zoom_panel;
    private Animation cam_anim;
    private float speed_lerper;
    private Vector3 start_position;

    void Awake() {

        stop_all_enemies();

        Time.timeScale = .5f;
        is_golden_bullet = true;

        if (GameObject.FindGameObjectWithTag("zoom_panel") != null)
        {
            zoom_panel = GameObject.FindGameObjectWithTag("zoom_panel");
            zoom_panel.SetActive(false);
        }
    }
	// Use this for initialization
	void Start ()
    {
        speed_of_bullet = 10;
        //sound play
        if (GameObject.FindGameObjectWithTag("interactive_sound") != null) {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_golden_shot");
        }

        cam_anim = cam_object.gameObject.GetComponent<Animation>();
        // Flight duration in scaled seconds, derived from the camera clip length; a 2.9 second
        // clip gives 0.2.
        time_of_lerper = cam_anim["cam_anim1"].length / 14.5f;
        cam_anim["cam_anim1"].speed = 2.5f;        

        start_position = transform.position;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Nothing moves until start_moving has run, and nothing moves while the game is paused.
        if (Time.timeScale <= 0 || !start_movement)
            return;

        // speed_lerper goes from 0 to 1 over time_of_lerper scaled seconds, and because deltaTime
        // shrinks as timeScale falls, the flight takes longer in real time.
        speed_lerper += Time.deltaTime / time_of_lerper;
        Time.timeScale = Mathf.MoveTowards(Time.timeScale , 0.1f , .5f * Time.deltaTime);
        transform.position = Vector3.Lerp(start_position, final_target, speed_lerper);

        // Arrival is handled even when no target object was set or it is gone; only the damage
        // needs one.
        if (speed_lerper >= 1)
        {
            manipulate_final_effect();
        }

	}

    public void set_final_target(Vector3 target_to_set)
    {
        final_target = target_to_set;
        this.transform.LookAt(final_target);
    }

    public void set_final_gb(GameObject gb_to_set)
    {
        if (gb_to_set != null)
        {
            final_gb = gb_to_set;
        }
    }

    public void manipulate_final_effect()
    {
        if (final_gb != null && final_gb.tag == "enemy_soldier")
        {
            bullet_damage_value = bullet_manager.Instance.bullet_damage_capacity;
            // Any hit tagged enemy_soldier receives 10000 damage, far above the default health of
            // 100, so it dies whatever health it has left.
            final_gb.SendMessage("damage_is", 10000f);
        }

        // Normal speed is restored before the hit sound plays and the camera is handed back.
        Time.timeScale = 1;

        this.gameObject.SendMessage("play_hit_sound");
        stop_cam_nullparent();

        if (zoom_panel != null)
        {
            zoom_panel.SetActive(true);
        }

        Destroy(this.gameObject);
    }

    public void start_moving() {
        start_movement = true;
        this.gameObject.SendMessage("fade_out");
        Time.timeScale = .5f;
        start_cam_animation();
    }

    public void start_cam_animation() {
        Animation cam_anim = cam_object.GetComponent<Animation>();
        cam_anim.CrossFade("cam_anim1", .01f);
    }

    public void stop_cam_nullparent()
    {
        cam_object.transform.parent = null;

        Animation cam_anim = cam_object.GetComponent<Animation>();
        cam_anim.Stop();

        cam_object.SendMessage("start_backing", this.gameObject);
    }

    public void stop_all_enemies() {
        GameObject[] enemy_array = GameObject.FindGameObjectsWithTag("enemy_soldier");

        if (enemy_array.Length > 0) {
            for (int i = 0; i < enemy_array.Length; i++) {
                if (enemy_array[i] != null)
                    enemy_array[i].SendMessage("golden_shot_stop_navmesh_agent", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
