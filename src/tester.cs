/*
 * Drives a health bar through fixed values to exercise change_health: 70 at 2 s, 35 at 5 s, 0 at
 * 10 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tester : MonoBehaviour 
{
    

    int health;
    public GameObject health_bar_obj;
	// Use this for initialization
	void Start ()
    {
        // Started by name, so the string must match the coroutine method's name.
        StartCoroutine("first_time");

	}

    IEnumerator first_time()
    {
        yield return new WaitForSeconds(2f);
        health = 70;
        health_bar_obj.SendMessage("change_health", health);

        print("called 1");

        yield return new WaitForSeconds(3f);
        health = 35;
        health_bar_obj.SendMessage("change_health", health);
        print("called 2");

        yield return new WaitForSeconds(5f);
        health = 0;
        health_bar_obj.SendMessage("change_health", health);
        print("called 3");
    }
}
