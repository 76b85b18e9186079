/*
 * Drives a humvee on the NavMesh from spawn toward an end point, picked at random or by its spawn
 * id. It stops at a random distance from that point and tells its weapon to start firing. It can
 * be destroyed either by damage or by explode; both add to GameManager.humvee_destroyed once and
 * swap in the wreck prefab.
 */
using UnityEngine;
using UnityEngine.AI;

public class humvee_controller : MonoBehaviour 
{
    int total_health = 100;
    int my_pos_id = -1;
    class_of_trans start_pos_script;
    class_of_trans end_pos_script;
    NavMeshAgent agent;
    int max_start_pos;
    int max_end_pos;
    bool is_moving;
    Vector3 target_point;
    int counter;
    float stopping_distance;
    bool is_destroyed;
    public GameObject weapon,destroyed_car,air_strike_explosion;
    // Use this for initialization
    void Start ()
    {
        is_destroyed = false;
        start_pos_script = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
        end_pos_script = GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<class_of_trans>();

        max_start_pos = start_pos_script.trasn.Length;
        max_end_pos = end_pos_script.trasn.Length;

        agent = gameObject.GetComponent<NavMeshAgent>();

        int end_pos_index;
        // The spawn id picks the end point only when it is set and within range. It must be set
        // before Start runs to take effect.
        if (my_pos_id == -1 || my_pos_id >= max_end_pos)
        {
            end_pos_index = Random.Range(0, max_end_pos);
        }
        else
        {
            end_pos_index = my_pos_id;
        }
        
        agent.SetDestination(end_pos_script.trasn[end_pos_index].position);

        target_point = end_pos_script.trasn[end_pos_index].position;

        // Speed is a float between 7 and 9; the stopping distance uses the int overload, so it is
        // a whole number from 5 to 14.
        agent.speed = Random.Range(7f, 9f);

        is_moving = true;

        stopping_distance = Random.Range(5, 15);

	}
	
	// Update is called once per frame
	void Update ()
    {
        if (is_moving)
        {
            counter++;
            // Distance to the end point is checked every fifth frame.
            if (counter >= 5)
            {
                counter = 0;
                float dist_calc = Vector3.Distance(transform.position, target_point);
                if (dist_calc <= stopping_distance)
                {
                    agent.Stop();
                    is_moving = false;
                    if (weapon != null)
                    {
                        // The weapon starts firing only once, when the humvee stops.
                        weapon.SendMessage("start_firing");
                    }
                }
            }
        }
	}

    public void explode()
    {
        // is_destroyed keeps a second explode or damage call from counting the same humvee twice.
        // This path spawns the wreck but no air-strike effect.
        if (!is_destroyed)
        {
            is_destroyed = true;
            GameManager.humvee_destroyed += 1;
            if (destroyed_car != null)
            {
                GameObject des_car = Instantiate(destroyed_car, transform.position, Quaternion.identity);
                des_car.transform.localEulerAngles = transform.localEulerAngles;
                Destroy(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
    public void damage(int damage_amount)
    {
        if (is_destroyed) { return; }
        // Destruction needs health below zero. From 100, hits of 60 and 50 leave -10 and destroy
        // it, but a single hit of exactly 100 leaves 0 and doesn't.
        total_health = total_health - damage_amount;
        if (total_health < 0 && !is_destroyed)
        {
            is_destroyed = true;
            GameManager.humvee_destroyed += 1;
            if (destroyed_car != null)
            {
                GameObject des_car = Instantiate(destroyed_car, transform.position, Quaternion.identity);
                des_car.transform.localEulerAngles = transform.localEulerAngles;
                if (air_strike_explosion != null)
                {
                    Instantiate(air_strike_explosion, transform.position, Quaternion.identity);
                }
                Destroy(gameObject);
            }
            else
            {
                if (air_strike_explosion != null)
                {
                    Instantiate(air_strike_explosion, transform.position, Quaternion.identity);
                }
                Destroy(gameObject);
            }
        }
    }
    public void set_spawn_id(int id)
    {
        my_pos_id = id;
    }
}
