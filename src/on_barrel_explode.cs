/*
 * Blows up a barrel: spawns its effect, then on the next frame harms enemy soldiers by distance,
 * plays a sound, switches the music and removes the barrel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class on_barrel_explode : MonoBehaviour
{
    public GameObject destroy_prefab; //particle effect on destruction
    float max_explode_distance = 15f;
    float min_explode_distance = 6f;
   
    // Use this for initialization
    void Start ()
    {

    }

    public void explode_barrel()
    {
        Instantiate(destroy_prefab, transform.position, transform.rotation);
        StartCoroutine(check_and_strike());
    }

    IEnumerator check_and_strike()
    {
        // Waits one frame before searching for enemies.
        yield return null;
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_soldier");
        for (int i = 0; i < enemies.Length; i++)
        {
            if (enemies[i] != null)
            {
                float dist = Vector3.Distance(enemies[i].transform.position, transform.position);
                // Under 6 units the enemy dies outright, from 6 up to 15 it takes 50 damage, for
                // example at 10 units. Every enemy soldier is told to start shooting, whatever its
                // distance.
                if (dist < min_explode_distance && enemies[i] != null)
                {
                    enemies[i].SendMessage("die_with_barrel_explosion");
                }
                else if (dist < max_explode_distance && enemies[i] != null)
                {
                    enemies[i].SendMessage("damage_is", 50f);
                }
                enemies[i].SendMessage("start_shooting");
            }
        }

        
        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("barrel_shot_sound");
        }
        if (GameObject.FindGameObjectWithTag("ingame_music") != null)
        {
            GameObject.FindGameObjectWithTag("ingame_music").SendMessage("change_music", 2);
        }
        // The barrel is removed only after the effects are sent.
        Destroy(gameObject);
    }
}
