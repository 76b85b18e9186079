/*
 * Moves a plain bullet in a straight line to the target point sent by the spawner, then damages
 * the hit object if it is tagged enemy and destroys itself.
 */
using UnityEngine;

public class simple_bullet_mover : MonoBehaviour
{
    private Vector3 final_target;
    private GameObject final_gb;
    public float speed_of_bullet = 1000;
    private float bullet_damage_value = 10;


    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale <= 0)
            return;

        // At the default 1000 units per scaled second, a shot at a point 500 units away arrives in
        // about half a second.
        transform.position = Vector3.MoveTowards(transform.position, final_target, speed_of_bullet * Time.deltaTime);

        // Exact equality works because MoveTowards lands on the target without overshooting it.
        if (transform.position == final_target)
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

        if (final_gb != null && final_gb.tag == "enemy")
        {
            bullet_damage_value = bullet_manager.Instance.bullet_damage_capacity;
            // Damage comes from bullet_manager's shared capacity, which is 100 unless
            // set_bullet_damage_capacity has changed it.
            final_gb.SendMessage("damage_is", bullet_damage_value);
        }

        Destroy(this.gameObject);
    }
}
