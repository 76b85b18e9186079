using UnityEngine;

public class player_bullet_mover : MonoBehaviour 
{
    [HideInInspector]
    public Vector3 target; //the end position, aka: where the player pressed at

    public GameObject target_object; //the object it found in that end position

    public float damage_is; //from gun.cs

    player_damage_controller player_damage_script;
    Gun gun_script;
	// Use this for initialization
	void Start () 
    {
        gun_script = FindObjectOfType(typeof(Gun)) as Gun;
        player_damage_script = FindObjectOfType(typeof(player_damage_controller)) as player_damage_controller;


        if (target == Vector3.zero)
        {
            Destroy(gameObject);
        }
        transform.LookAt(target);
	}
	
	// Update is called once per frame
	void Update () 
    {
        //move the object
        if (transform.position == target)
        {
            //reached its destination
            if (target_object != null)
            {
                if (target_object.tag == "Enemy" || target_object.tag == "enemy_soldier")
                {
                    target_object.SendMessage("damage_is", damage_is);

                    if (!Gun.flag_alarmed)
                    {
                        gun_script.alarm_enemies();
                        Gun.flag_alarmed = true;
                    }
                }
            }
            Destroy(gameObject);
        }

        transform.position = Vector3.MoveTowards(transform.position, target, 300f * Time.deltaTime);
	}
}
