/*
 * Prepares each level behind a start screen. Awake instantiates the environment for
 * GameManager.level_no and spawns enemy prefabs at that environment's positions. OnEnable freezes
 * time and puts the GUI in mode -1. Start hides the gameplay objects and may show an ad.
 * start_the_game, called once, unfreezes time, starts the tutorial and firing permission, shows
 * the gameplay objects and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_starter : MonoBehaviour
{
    bool is_game_started;
    public bool play_it_is;
    //this script is attached to CANVAS

    int level_no; //level to start the game

    InGameGUI gui_script; // get the script of InGameGUI

    public GUISkin skin;

    float native_width = 1280;
    float native_height = 800;
    
    public GameObject[] prefabs_enemy_objs; //prefabs of enemy types

    public GameObject[] env_array;
    public Transform[] env_array_pos;

    public Text level_show_text;

    public GameObject start_panel;
    public GameObject[] start_objs;

    GameObject ads_obj;

    bool once_called;
    void Awake()
    {
        // play_it_is skips all level setup, leaving whatever is already in the scene.
        if (play_it_is)
        {
            return;
        }
        level_no = GameManager.level_no;
        // Level 0 counts as unset and any level past the last environment falls back to 1;
        // env_array index 0 is never used.
        if (level_no == 0)
        {
            level_no = 1;
            GameManager.level_no = level_no;
        }
        if (level_no >= env_array.Length)
        {
            Debug.Log("level number is greater than what we have made");
            level_no = 1;
            GameManager.level_no = level_no;
        }
        GameManager.level_no = level_no; //will be used by other scripts

        //instatiate the environment 
        if (env_array[level_no] != null)
        {

        // Instantiating the environment runs its array_start_pos Awake, which moves the player to
        // the level's start position.
        GameObject array_script_obj = Instantiate(env_array[level_no], env_array_pos[level_no].position, env_array_pos[level_no].rotation);
        array_start_pos array_script = array_script_obj.GetComponent<array_start_pos>();

        int this_count = 0;

        // Spawning begins at a random position and wraps around. For example, with 3 positions and
        // a start of 2, three enemies land at positions 2, 0 and 1.
        this_count = Random.Range(0, array_script.array_enemy_pos.Length);

        foreach (int i in array_script.level_elements)
        {
            if (i >= 0 && i < prefabs_enemy_objs.Length)
            {
                GameObject inst = Instantiate(prefabs_enemy_objs[i], array_script.array_enemy_pos[this_count].position, Quaternion.identity);

                // Only prefab type 0 is told which position it spawned at.
                if (i == 0)
                {
                    inst.SendMessage("my_spawn_id", this_count);
                }
                this_count++;
                if (this_count >= array_script.array_enemy_pos.Length)
                {
                    this_count = 0;
                }
            }
            else
            {
                // Type ids out of range are skipped and don't use up a position.
                Debug.Log("see your input regarding generation of the enemies");
            }
        }

        }
    }

    void OnEnable()
    {
        // gui_script is assigned here because OnEnable runs before Start, which uses it.
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        gui_script.Mode = -1;

        if (!is_game_started)
        {
            is_game_started = true;
            // Time stays frozen until start_the_game sets timeScale back to 1.
            Time.timeScale = 0;
        }
    }  
    
    
	void Start () 
    {
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
            
        }

        gui_script.Mode = -1;

        
        // Gameplay objects stay hidden until start_the_game activates them.
        foreach (GameObject start_obj in start_objs)
        {
            if (start_obj != null)
            {
                start_obj.SetActive(false);
            }
        }
        level_show_text.text = level_no.ToString();
        if (read_date.dev_release)
        {
            if (!once_called)
            {
                show_ads();
            }
        }
	}

    public void start_the_game()
    {
        // once_called makes repeat calls do nothing.
        if (once_called)
        {
            return;
        }
        once_called = true;

        Time.timeScale = 1;
        gui_script.Mode = 0;

        if (GameObject.FindGameObjectWithTag("tut_manager"))
        {
            GameObject.FindGameObjectWithTag("tut_manager").SendMessage("custom_start");
        }
        else
        {
            print("tut_manager not found");
        }
        StartCoroutine(gui_script.permit_to_fire());

        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            // Random.Range(0, 2) yields 0 or 1, so the line plays on every level-1 start and about
            // half the time on other levels.
            if (Random.Range(0, 2) == 0 || level_no == 1)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_kill_them_all");
            }
        }

        foreach (GameObject start_obj in start_objs)
        {
            if (start_obj != null)
            {
                start_obj.SetActive(true);
            }
        }

        start_panel.SetActive(false);

        // Disabling the component leaves Update and later OnEnable calls inert, so time isn't
        // frozen again.
        this.enabled = false;

        Camera.main.SendMessage("play_click_sound");
    }
	
	// Update is called once per frame
	void Update () 
    {
        
	}

    public void show_ads()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad");
        }
    }
}
