using UnityEngine;

public class array_start_pos : MonoBehaviour
{
    public Transform[] array_enemy_pos;

    public int[] level_elements;

    public Transform player_start_pos;

    public Vector3 rot_x_limits = new Vector3(-360f,360f,0f); //for the look: x max, y min, z start

    public Vector2 speed_of_bird = new Vector2(3.5f,5f); //x is min and y is max

    public float speed_of_chasing = 4f;

    public bool should_not_fog; //sends response to the no_fog variable in "env_start_meta.cs"
    void Awake()
    {
        GameObject player_obj = GameObject.FindGameObjectWithTag("Player");
        player_obj.transform.position = player_start_pos.position;
    }
	// Use this for initialization
	void Start ()
    {

	}
}
