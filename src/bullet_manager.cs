/*
 * Holds shared shot settings as a singleton: the damage a normal bullet deals, the tag that marks
 * enemies, and a sound switch that the bullet sound scripts read. Its check for a single remaining
 * enemy decides when the golden-bullet shot is used.
 */
using UnityEngine;

public class bullet_manager : Singleton<bullet_manager> {

    [HideInInspector]
    public float bullet_damage_capacity = 100;
    private string enemy_tag = "enemy_soldier";
    [HideInInspector]
    public bool is_sound_on = true;

	// Use this for initialization
	void Start () {

	}

    /// <summary>
    /// True only when exactly one object carries the enemy tag; zero or several enemies both give
    /// false.
    /// </summary>
    public bool should_golden_bullet() {
        if (GameObject.FindGameObjectWithTag(enemy_tag)!= null) {
            if (GameObject.FindGameObjectsWithTag(enemy_tag).Length == 1)
            {
                return true;
            }
            else {
                return false;
            }
        }
        else
            return false;
    }

    public void set_enemy_tag(string tag_string) {
        // An empty tag is ignored, so the previous tag stays in use.
        if (tag_string == string.Empty)
            return;

        enemy_tag = tag_string;
    }

    public void set_bullet_damage_capacity(float new_capacity)
    {
        bullet_damage_capacity = new_capacity;
    }

    public static bullet_manager Instance
    {
        get
        {
            return (bullet_manager)mInstance;
        }
        set
        {
            mInstance = value;
        }
    }

}
