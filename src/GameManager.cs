using UnityEngine;

public class GameManager : MonoBehaviour 
{
    //ever level should have spawn script that maintains humvee counter

	// Use this for initialization
    public static int level_no; //level of the game
    public static int humvee_destroyed;
    public static int heli_destroyed;
    public static int soldier_killed;
    public static bool waves_completed;
    int counter;
    
    bool is_game_end;

    [HideInInspector]
    public bool is_game_status; // true => mission passed and false => mission failed

    int max_humvee;
    int max_heli;

    bool game_end_called;

    void Awake()
    {
        enemy_spawner enem_spawner_script;

        enem_spawner_script = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();
        max_humvee = enem_spawner_script.number_of_humvees[level_no];
        max_heli = enem_spawner_script.number_of_helis[level_no];
    }
	void Start () 
    {
        humvee_destroyed = 0;
        heli_destroyed = 0;
        soldier_killed = 0;
        waves_completed = false;
        is_game_end = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        //no check each frame and decide if the game is ended. Game is not ended if enemies are present or all humvees and helis are not downed in general
        
        if (is_game_end || game_end_called)
        {
            return;
        }
        if (!waves_completed || is_game_end) { return; }
        counter++;
        if (counter >= 6)
        {
            counter = 0;
            GameObject[] enemy_temp_array = GameObject.FindGameObjectsWithTag("enemy_soldier");
            if (enemy_temp_array.Length <= 0 && humvee_destroyed >= max_humvee && heli_destroyed >= max_heli)
            {
                is_game_end = true;
                is_game_status = true;
                call_game_end();
            }
            else
            {
                //game is not end
            }
        }
        
	}

    public void call_game_end()
    {
        if (!game_end_called)
        {
            game_end_called = true;
            Invoke("send_msg_for_game_end", 0.4f);
            if (is_game_status)
            {
                if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
                {
                    GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_mission_accomplished");
                }
            }
            else
            {
                if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
                {
                    GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_generic_mission_fail");
                }
            }
        }
    }
    public void send_msg_for_game_end()
    {
        gameObject.SendMessage("game_is_ended", is_game_status);
    }

    public void player_dead()
    {
        if (!game_end_called) is_game_status = false;
        call_game_end();
    }
    public bool is_game_ended()
    {
        return game_end_called;
    }

    public void reset_values()
    {
        humvee_destroyed = 0;
        heli_destroyed = 0;
        soldier_killed = 0;
        waves_completed = false;
    }
}
