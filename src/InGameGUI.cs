/*
 * Drives the in-game HUD and the pause, win, fail, store, rate and share panels. Buttons swap
 * panels, set Time.timeScale and Mode, and pass scene loads to loading_obj by message.
 * game_is_ended acts only on its first call: it scores coins from GameManager's kill counts, saves
 * coins and unlocked levels to PlayerPrefs on a win, and then uses timed calls to set Mode to 2
 * and show an ad and possibly a rate or share prompt. health_changes and set_items_gui_values are
 * called from outside and only refresh labels and cached item counts. The air strike and med kit
 * buttons check those counts before using an item or opening the store.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class InGameGUI : MonoBehaviour {


	/// <summary>
	/// Mode is -1 while game_starter's start panel is shown, 0 while playing (Awake, resume), 1 while
	/// paused and 2 from one second after the game ends.
	/// </summary>
	[HideInInspector]
	public int Mode;

	public GameObject loading_obj;

	public GameObject store_panel;


	public GameObject ingame_penel;

	public GameObject pause_panel;

	public GameObject level_success_panel;

	public GameObject level_fail_panel;

	public GameObject rate_us_panel;

	public GameObject scrath_panel;

	public Text air_strike_count;

	public Text medi_kit_count;

	public Text health_value_count;

    public Text enemies_killed_count;

    public Text armour_value_count;

    public GameObject armour_label;

    public GameObject share_us_panel;

    public GameObject share_added_coins;

    public GameObject doubled_panel;


    public Text double_coins_text;

    public Text game_end_total_coins;

    public Text game_end_enimies_killed_count;

    private float native_width   =  1280;

	private float native_height  =  800;

	/// <summary>
	/// Latch that makes game_is_ended score and save only once per scene, even if a win and a death
	/// are both reported.
	/// </summary>
	private bool is_game_ended = false;

	private bool game_status;

	private bool should_show_rate_us;

	private int soldier_killed;

	private int humvee_destroyed;

    private int heli_destroyed;

	private int total_coins;

    private int player_health;

	private int level_no;

	private int failure_rand;

    private int total_air_strikes;

    private int total_shields;

	public GameObject adv_obj;

    private int total_medic_packs;

    private store_item_controller store_controller;

	public GameObject rocket_launcher_obj;

    public int total_level_rockets;

    private int shield_value;
    
    private store_selection store_script;

    private int last_saved_missile_count;

	private string[] failure_string = new string[] {"Losing health too soon?\nGet a med kit and last longer!","Out of major firepower?\nVisit the armory to get blasting\n at it again!", "Protect yourself from bullets\n with this Kevlar coated armor", "Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance"};

	[HideInInspector]
	public int rocket_remaining;

    private int store_random_help_index;

	[HideInInspector]
	public bool should_show_crosshair;

	[HideInInspector]
	public bool red_cross_hair;

	[HideInInspector]
	public bool can_fire;
    private GameObject ads_obj;

    private bool loading;

    /// <summary>
    /// Static, so the number of ad requests survives scene reloads; it is only incremented in
    /// show_ads.
    /// </summary>
    public static int ads_counter;

    /// <summary>
    /// Static and starting at 1, it is bumped at every game end, so the prompt check passes when it
    /// reaches 4, 7, 10 and so on, which is every third game end.
    /// </summary>
    public static int rate_us_iterator = 1;

    void Awake()
    {
        Mode = 0;
        player_health = 100;
        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.Landscape;
    }

	void Start () {

        store_script = gameObject.GetComponent<store_selection>();

        // Local copy of the level; next_button_pressed increments it and writes it back to
        // GameManager.
        level_no = GameManager.level_no;

        total_level_rockets = enemy_spawner.max_rockets;

        store_controller = GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>();

        // Saved rocket count at scene start, kept as the baseline that refresh_values compares
        // against.
        last_saved_missile_count = PlayerPrefs.GetInt("saved_missiles", 0);

		can_fire = false;

        if(GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
		red_cross_hair = false;

		if(!PlayerPrefs.HasKey("video_watched"))
		{
			PlayerPrefs.SetInt("video_watched", 0);
		}

        // Fills the kill labels and shows full health, since a damage of 0 gives 100.
        update_soldier_killed();

        health_changes(0);

	}

    void Update () {
			
    }

    public void update_soldier_killed()
    {
        enemies_killed_count.text = GameManager.soldier_killed.ToString();
        game_end_enimies_killed_count.text = enemies_killed_count.text;
    }

    public void paused_btn_pressed()
    {
        ingame_penel.SetActive(false);
        pause_panel.SetActive(true);
        // Time.timeScale 0 freezes scaled time; the fade and popup scripts switch to a fixed
        // per-frame step so pause-menu animations still run.
        Time.timeScale = 0;
        Mode = 1;

		if(adv_obj != null)
			adv_obj.SetActive(true);

        // Every pause requests an ad when an object tagged ads_obj was found.
        show_ads();

        Camera.main.SendMessage("play_click_sound");
    }
    
    public void resume_pressed()
    {
        Time.timeScale = 1;
        Mode = 0;

		if(adv_obj != null)
			adv_obj.SetActive(false);

        ingame_penel.SetActive(true);
        pause_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
    }


    public void restart_btn_pressed()
    {
        // Time.timeScale carries over to the next scene, so it is reset to 1 before loading;
        // otherwise a restart from the pause menu would start frozen.
        Time.timeScale = 1;

        loading_obj.SetActive(true);

        loading_obj.SendMessage("start_loading_loaded");

        Camera.main.SendMessage("play_click_sound");

		gameObject.SendMessage("reset_values");
            
    }

    public void home_btn_pressed()
    {
        Time.timeScale = 1;
        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading", "main_menu");
        Camera.main.SendMessage("play_click_sound");
    }

    public void rate_us_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("play_click_sound");
    }

    public void next_button_pressed()
    {
        Time.timeScale = 1;
        level_no += 1;

        GameManager.level_no = level_no;

        loading_obj.SetActive(true);

		// Levels 2 to 4 always go straight to scene "1".
		if(level_no == 2 || level_no == 3 || level_no == 4)
		{
			loading_obj.SendMessage("start_loading", "1");
		}

		else
		{
			// Levels 31, 61 and 91 return to the main menu with weapon selection turned off.
			if(level_no == 31 || level_no == 61 || level_no == 91)
			{
				GameManager1.make_weapon_selection = false;
				loading_obj.SendMessage("start_loading", "main_menu");
			}

			else if(UnityEngine.Random.Range(0, 3) == 1)
			{
				// Random.Range(0, 3) with ints gives 0, 1 or 2, so one in three of the other
				// levels returns to the main menu with weapon selection on; the rest load scene
				// "1".
				GameManager1.make_weapon_selection = true;
				loading_obj.SendMessage("start_loading", "main_menu");
			}

			else
			{
				loading_obj.SendMessage("start_loading", "1");
			}
		}

		gameObject.SendMessage("reset_values");

		Camera.main.SendMessage("play_click_sound");
    }

    public void buy_button_pressed()
    {
        store_panel.SetActive(true);
        // The store is told which panel to reopen before the fail panel is hidden.
        store_panel.SendMessage("set_prev_panel", level_fail_panel);
        level_fail_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
    }

    public void air_strike_pressed()
    {
        // The count comes from set_items_gui_values; at zero the store opens instead, with the
        // in-game panel as the one to return to.
        if (total_air_strikes > 0)
        {
            store_controller.bombard_enemies();
            Camera.main.SendMessage("play_request_air_strike", SendMessageOptions.DontRequireReceiver);

        }
        else
        {
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel", ingame_penel);
            ingame_penel.SetActive(false);
        }
    }

    public void medi_kit_pressed()
    {
        if (total_medic_packs > 0)
        {
            store_controller.use_medic_kit();
        }
        else
        {
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel", ingame_penel);
            ingame_penel.SetActive(false);
        }
    }

    public void game_is_ended(bool status)
    {
        // For example, a win followed by the player's death is ignored on the second call, so
        // coins and unlocks are not saved twice.
        if (!is_game_ended)
        {

            is_game_ended = true;
            game_status = status;
            calculate_scores();

            // Invoke runs on scaled time: the prompts appear after 0.25 s and Mode becomes 2 after
            // 1 s.
            Invoke("make_game_end_mode", 1f);

            Invoke("check_is_heyzap_avail", 0.25f);

			if(adv_obj != null)
				adv_obj.SetActive(true);
        }

    }

    public void make_game_end_mode()
    {
        Mode = 2;
    }

    public void calculate_scores()
    {
        soldier_killed = GameManager.soldier_killed;
        humvee_destroyed = GameManager.humvee_destroyed;
        heli_destroyed = GameManager.heli_destroyed;

        // The integer Range excludes its maximum, so each soldier is worth 4 to 7 coins. For
        // example, 5 soldiers at 6, 2 humvees and 1 helicopter give 30 + 10 + 10 = 50.
        int rand_coins = UnityEngine.Random.Range(4, 8);

        total_coins = (soldier_killed * rand_coins) + (humvee_destroyed * 5) + (heli_destroyed * 10);

        // Coins and progress are saved only on a win; a loss shows the fail panel and stores
        // nothing.
        if (game_status)
        {
            int previous_coins = PlayerPrefs.GetInt("total_coins");

            previous_coins += total_coins;

            PlayerPrefs.SetInt("total_coins", previous_coins);


            int level_unlocked = PlayerPrefs.GetInt("levels_unlocked");

            // Only winning the furthest unlocked level, or one beyond it, advances progress. With
            // 5 unlocked, winning level 3 changes nothing, while winning level 5 stores 6.
            if (level_no >= level_unlocked)
            {
                
				// The three bonus air strikes are granted exactly once, on the win that moves the
				// unlocked count from 9 to 10.
				if(level_unlocked == 9)
                {
                    int air_strike_count_temp  = PlayerPrefs.GetInt("air_strike_count");
                    air_strike_count_temp += 3;
                    PlayerPrefs.SetInt("air_strike_count", air_strike_count_temp);
                }

                level_unlocked += 1;

				PlayerPrefs.SetInt("levels_unlocked", level_unlocked);
            }

            Camera.main.SendMessage("play_mission_accomplish_sound", SendMessageOptions.DontRequireReceiver);
			ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
			scrath_panel.SetActive(false);

			level_success_panel.SetActive(true);
            game_end_total_coins.text = total_coins.ToString();
        }
        else
        {
			ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
			scrath_panel.SetActive(false);

			level_fail_panel.SetActive(true);
        }
    }

    public void health_changes(int overall_damage)
    {
        // Damage below zero becomes armour. For example, -20 gives health 120, which is split into
        // 100 health and 20 armour; 130 gives -30, which is clamped to 0.
        player_health = 100 - overall_damage;

        shield_value = 0;

        if (player_health > 100)
        {
            shield_value = player_health - 100;
            player_health = 100;
        }

        if(player_health < 0)
        {
            player_health = 0;
        }

        if(shield_value > 0)
        {
            armour_label.SetActive(true);
            armour_value_count.text = shield_value.ToString();
        }
        else
        {
            armour_label.SetActive(false);
        }

        health_value_count.text = player_health.ToString();

    }

    public void check_for_rockets()
    {
        int previous_rockets = PlayerPrefs.GetInt("saved_missiles", 0);

        // The stored count never rises here. With 5 saved, 8 remaining keeps 5, while 3 remaining
        // stores 3.
        if(rocket_remaining > previous_rockets)
        {
            PlayerPrefs.SetInt("saved_missiles", previous_rockets);
        }
        else
        {
            PlayerPrefs.SetInt("saved_missiles", rocket_remaining);
        }
    }

    /// <summary>
    /// The shield count is cached, but only the air strike and med kit labels are shown.
    /// </summary>
    public void set_items_gui_values(int air_strike_value, int medic_pack_value, int shield_count_value)
    {
        total_air_strikes = air_strike_value;
        total_medic_packs = medic_pack_value;
        total_shields = shield_count_value;

        air_strike_count.text = total_air_strikes.ToString();
        medi_kit_count.text = total_medic_packs.ToString();

    }

    public void start_play()
    {
        Time.timeScale = 1;
        // Reloads the current scene with time running again.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void refresh_values()
    {
        store_controller.calculate_variable_values();
    }

    /// <summary>
    /// Has to be started as a coroutine. WaitForSeconds uses scaled time, so the 0.3 s delay stalls
    /// while the game is paused.
    /// </summary>
    public IEnumerator permit_to_fire()
    {
        yield return new WaitForSeconds(0.3f);
        can_fire = true;
    }

    public void show_ads()
    {
        if (ads_obj!=null)
        {
            ads_counter++;

            ads_obj.SendMessage("start_ad");
        }
    }


	public void check_is_heyzap_avail()
	{
          show_ads();

        rate_us_iterator++;

            // The rate prompt takes priority until rate_us_pressed is stored as nonzero; after
            // that, the share prompt shows on the same every-third-end turn until share_us_propmt
            // is set.
            if (PlayerPrefs.GetInt("rate_us_pressed", 0) == 0 && rate_us_iterator%3 == 1)
            {

                should_show_rate_us = true;
                this.rate_us_panel.SetActive(true);

            }
            else if (PlayerPrefs.GetInt("share_us_propmt", 0) == 0 && rate_us_iterator % 3 == 1)
            {
                should_show_rate_us = false;
                this.rate_us_panel.SetActive(false);
                share_us_panel.SetActive(true);

            }
            else
            {
                this.rate_us_panel.SetActive(false);
                share_us_panel.SetActive(false);
            }
            
	}

    public void reward_video_add_coins()
    {
        // Saves this round's coins again. After a win, which already saved them once, a 50-coin
        // round adds 50 more and shows 100.
        int previous_coins = PlayerPrefs.GetInt("total_coins");

        previous_coins += total_coins;

        PlayerPrefs.SetInt("total_coins", previous_coins);

        doubled_panel.SetActive(true);

        total_coins += total_coins;

        double_coins_text.text = total_coins.ToString();
        game_end_total_coins.text = total_coins.ToString();


    }

    public void share_add_coins()
    {
        // Sharing pays a flat 100 coins, both saved and added to the shown total.
        int previous_coins = PlayerPrefs.GetInt("total_coins");

        previous_coins += 100;

        PlayerPrefs.SetInt("total_coins", previous_coins);

        total_coins += 100;

        game_end_total_coins.text = total_coins.ToString();
    }

    public void share_game()
    {
        // The flag is stored first, so the share prompt is not offered on later game ends.
        PlayerPrefs.SetInt("share_us_propmt", 1);
        // FindObjectOfType returns the first active Share it finds in the scene.
        Share share_script = FindObjectOfType(typeof(Share)) as Share;
        share_script.share_game();
        share_add_coins();
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(true);
    }

    public void simple_share()
    {
        Share share_script = FindObjectOfType(typeof(Share)) as Share;
        share_script.share_game();
    }

    public void share_close_btn()
    {
        share_us_panel.SetActive(false);
    }

    public void ok_pressed_doubled()
    {
        doubled_panel.SetActive(false);
    }

    public void ok_pressed_share_added_coins()
    {
        share_us_panel.SetActive(false);
        share_added_coins.SetActive(false);
    }

	public void open_more_games()
	{
		Application.OpenURL(links.more_games_link1);
	}

    public void remove_ads()
    {
        Debug.Log("ads_removed");

        // Searches again by tag, because Start may have run before any ads object existed.
        if(ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (ads_obj != null)
            ads_obj.SendMessage("buy_remove_ads");
    }

    public void facebook()
    {
		Application.OpenURL (links.fb_link);
    }
}
