/*
 * Starts a golden shot. On enable it asks for the fire sound, and at Start it detaches the barrel
 * and muzzle flash and then runs the arrival step at once. That step shows the flash, tells the
 * bullet to start moving and to play its flight sound, and schedules the barrel and flash for
 * removal.
 */
using UnityEngine;

public class golden_bullet_starter : MonoBehaviour
{
    public GameObject barrel_obj;
    public Transform start;
    public Transform end;
    public GameObject muzzle;

    private float speed = 20;
    private bool reached;

    void OnEnable() {
        this.gameObject.SendMessage("play_fire_sound");
    }

    void Start()
    {
        barrel_obj.transform.parent = null;
        muzzle.transform.parent = null;
        reached = true;
        reached_at_point();
    }

    void Update()
    {

        if (reached)
            return;

        transform.position = Vector3.MoveTowards(transform.position, end.position, speed * Time.deltaTime);

        if (transform.position == end.position)
            reached_at_point();
    }

    public void reached_at_point()
    {
        reached = true;
        muzzle.SetActive(true);
        Destroy(muzzle.gameObject, 1);
        this.gameObject.SendMessage("start_moving");
        Destroy(barrel_obj.gameObject, 0.5f);
        this.gameObject.SendMessage("play_moving_sound");
    }
}
