/*
 * Hands out firing points from dest_pos so enemies avoid sharing one: a bool per point marks it
 * taken, and each request frees the caller's previous index, locks the new one and returns it to
 * enemy_movement1.
 */
using UnityEngine;

public class dest_positions : MonoBehaviour 
{
    public Transform[] dest_pos;
    bool[] pos_free_lock_fired;
    int counter_fired;
	// Use this for initialization
	void Start () 
    {
        pos_free_lock_fired = new bool[dest_pos.Length];
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}

    public void get_random_position_for_firing(enemy_movement1 movement_script,int recieve)
    {
        counter_fired = Random.Range(0, dest_pos.Length);
        // Redraws until the drawn point is free or is the index the caller already holds; recieve
        // is -1 when it holds none.
        while (pos_free_lock_fired[counter_fired] && counter_fired != recieve)
        {
            counter_fired = Random.Range(0, dest_pos.Length);
        }

        if (recieve != -1)
        {
            // Frees the caller's old point only after the draw, so the draw may return that same
            // index.
            pos_free_lock_fired[recieve] = false;
        }
        
        pos_free_lock_fired[counter_fired] = true;

        
        movement_script.set_next_firing_pos_for_firing(dest_pos[counter_fired], counter_fired);
    }
}
