/*
 * Controls the main menu. On start it seeds missing saved defaults and picks the first panel: the
 * language panel on first launch, weapon selection when GameManager1 asks for it, otherwise the
 * advert panel. The button handlers switch which panels are active, open links, toggle the music
 * and sound preferences, and relay ad and store requests by message. When a mission is picked, its
 * number is stored in the static mission_no for the level selection panel. It is later combined
 * with the pressed level button to form GameManager.level_no. Most handlers also send Click to the
 * main camera.
 */
using UnityEngine;
using UnityEngine.UI;


public class main_menu_1 : MonoBehaviour
{

	/// <summary>
	/// Read by level_selection_locking when it is enabled, so it has to be set before the level
	/// selection panel becomes active.
	/// </summary>
	public static int mission_no=0;
	private bool isMusicMute;
	private bool isSoundMute;
	private int levels_unlocked = 1;

	public GameObject nec_panel;
	public GameObject mstore;
	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject mission_selection_panel;
	public GameObject Weapon_Selection;

	public GameObject rate_us_panel;
	public GameObject adv_panel;
	public GameObject languages_panel;
	public GameObject share_panel;
	private int level_no;
	private GameObject ads_obj;
	private bool first_time;
	public GameObject env_obj;
	private void Awake ()
	{
	
	}
	// Use this for initialization
	void Start ()
	{
		// Runs first so that every default key exists before anything below reads it; it only
		// writes keys that are missing, which keeps existing progress.
		set_player_prefs ();
		// The first_time flag is written at once, so the language panel opens only on the very
		// first launch.
		if (!PlayerPrefs.HasKey ("first_time")) {
						PlayerPrefs.SetInt ("first_time", 1);
						languages_panel.SetActive (true);
						first_time = true;
				} else {
						main_menu_panel.SetActive (true);
				}

				// A stored yes means muted; any other stored value leaves it unmuted.
				if (PlayerPrefs.GetString ("Music") == "yes") {
						isMusicMute = true;		
				} else {
						isMusicMute = false;		
				}
				if (PlayerPrefs.GetString ("Audio") == "yes") {
						isSoundMute = true;		
				} else {
						isSoundMute = false;		
				}

		// Guarantees at least level 1 is unlocked, so mission_sel_locking computes (1-1)/30 = 0
		// and opens mission 0.
		if (!PlayerPrefs.HasKey ("levels_unlocked")) {
			PlayerPrefs.SetInt ("levels_unlocked", 1);
		}
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

		// The flag is cleared as soon as it is read, so only this one entry lands on weapon
		// selection.
		if (GameManager1.make_weapon_selection) {
						GameManager1.make_weapon_selection = false;
						main_menu_panel.SetActive (false);
						if (read_date.dev_release) {
								show_ads ();
						}
						Weapon_Selection.SetActive (true);
				} else if (!first_time) {
						adv_panel.SetActive (true);
				}
				
				// The ads object may not exist, so show_ads and remove_ads both check for null
				// before sending to it.
				if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
						ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
				}
				if (env_obj != null) {
						env_obj.SetActive (true);
				} else {
						Debug.Log ("main_menu env_obj is missing");
				}
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				Screen.orientation = ScreenOrientation.LandscapeLeft;
		}

		public void play_btn_presssed ()
		{
				main_menu_panel.SetActive (false);
				adv_panel.SetActive (false);
				mission_selection_panel.SetActive (true);
				Camera.main.SendMessage ("Click");
		}

		public void setting_btn_pressed ()
		{
				if (read_date.dev_release) {
						show_ads ();
				}
				main_menu_panel.SetActive (false);
				setting_menu_panel.SetActive (true);
				Camera.main.SendMessage ("Click");
		}

		public void exit ()
		{
				if (read_date.dev_release) {
						show_ads ();
				}
				share_panel.SetActive (true);
				Camera.main.SendMessage ("Click");
		}

		public void rate_us_btn_pressed ()
		{
				Application.OpenURL (links.rate_us_link);
				Camera.main.SendMessage ("Click");
		}


		public void more_game_pressed ()
		{
				Application.OpenURL (links.more_games_link);
				Camera.main.SendMessage ("Click");
		}

		public void mission_btn_pressed (int mission_no1)
		{
				// The mission number is stored before the level panel is enabled, because that
				// panel's OnEnable reads it.
				mission_no = mission_no1;
				mission_selection_panel.SetActive (false);
				level_selection_panel.SetActive (true);
				Camera.main.SendMessage ("Click");
		}

		public void back_of_mission_pressed ()
		{
				main_menu_panel.SetActive (true);
				adv_panel.SetActive (true);
				mission_selection_panel.SetActive (false);
				Camera.main.SendMessage ("Click");
		}


		public void level_btn_pressed (int level_no_pressed)
		{
				if (read_date.dev_release) {
						show_ads ();
				}
				level_no = level_no_pressed;
				// This turns the per-mission button into an absolute level number: level button 4
				// in mission 1 with 30 levels per mission becomes 34.
				level_no = level_no + (mission_no * mission_sel_locking.levels_in_mission);
				GameManager.level_no = level_no;
				level_selection_panel.SetActive (false);
				Weapon_Selection.SetActive (true);
				Camera.main.SendMessage ("Click");
		}

		public void back_of_level_selection_pressed ()
		{
				level_selection_panel.SetActive (false);
				mission_selection_panel.SetActive (true);
				Camera.main.SendMessage ("Click");
		}

		public void music_clicked (GameObject button_clicked)
		{
		
				// The preference is written before the button is told to swap its sprite, because
				// sprite_switch decides from the saved value.
				if (!isMusicMute) {
						Camera.main.SendMessage ("Click");
						isMusicMute = true;
						PlayerPrefs.SetString ("Music", "yes");
						GameManager1.isMusicMute = true;
				} else {
						Camera.main.SendMessage ("Click");
						isMusicMute = false;
						PlayerPrefs.SetString ("Music", "no");
						GameManager1.isMusicMute = false;
				}
				button_clicked.SendMessage ("sprite_swap");
		}
	
		public void sound_clicked (GameObject sound_btnClicked)
		{

				if (!isSoundMute) {
						Camera.main.SendMessage ("Click");
						isSoundMute = true;
						PlayerPrefs.SetString ("Audio", "yes");
						GameManager1.isSoundMute = true;
				} else {
						Camera.main.SendMessage ("Click");
						isSoundMute = false;
						PlayerPrefs.SetString ("Audio", "no");
						GameManager1.isSoundMute = false;
				}
				sound_btnClicked.SendMessage ("sprite_swap2");
		}

		public void back_of_setting_pressed ()
		{
				setting_menu_panel.SetActive (false);
				main_menu_panel.SetActive (true);
				Camera.main.SendMessage ("Click");
		}

		public void show_ads ()
		{
				if (ads_obj != null) {
						ads_obj.SendMessage ("start_ad");
				}
		}

		public void open_more_games1 ()
		{
				Application.OpenURL (links.more_games_link1);
		}

		/// <summary>
		/// Saves the language choice and also pushes it to language_changer directly, then returns
		/// to the main menu.
		/// </summary>
		public void language_selection_panel (int lang_id)
		{
				PlayerPrefs.SetInt ("language_selected", lang_id);
				language_changer.language_number = lang_id;
				languages_panel.SetActive (false);
				main_menu_panel.SetActive (true);
		}

		public void language_change ()
		{
				languages_panel.SetActive (true);
				main_menu_panel.SetActive (false);
		}

		public void share_game ()
		{
				Share sharing = FindObjectOfType (typeof(Share)) as Share;
				sharing.share_game ();
		}

		public void close_main_menu_pressed ()
		{
				Application.Quit ();
		}

		public void privacy_btn ()
		{
				Application.OpenURL (links.privacy_link);
		}

		/// <summary>
		/// Starting values: 5 coins, 2 air strikes, 2 medic packs, armour_selected -1, and
		/// armour_equipped and rate_us_pressed at 0.
		/// </summary>
		private void set_player_prefs ()
		{
				if (!PlayerPrefs.HasKey ("total_coins")) {
						PlayerPrefs.SetInt ("total_coins", 5);				
				}
				if (!PlayerPrefs.HasKey ("air_strike_count")) {
						PlayerPrefs.SetInt ("air_strike_count", 2);				
				}
				if (!PlayerPrefs.HasKey ("medic_pack_count")) {
						PlayerPrefs.SetInt ("medic_pack_count", 2);				
				}
				if (!PlayerPrefs.HasKey ("armour_selected")) {
						PlayerPrefs.SetInt ("armour_selected", -1);				
				}
				if (!PlayerPrefs.HasKey ("armour_equipped")) {
						PlayerPrefs.SetInt ("armour_equipped", 0);				
				}
				if (!PlayerPrefs.HasKey ("rate_us_pressed")) {
						PlayerPrefs.SetInt ("rate_us_pressed", 0);  				
				}
		}

		public void fb_link ()
		{
				Application.OpenURL (links.fb_link);
		}

		public void remove_ads ()
		{
				Debug.Log ("ads_removed");
				// Retries the tag lookup here, since Start may have run before the ads object
				// existed.
				if (ads_obj == null) {          
						ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
				}
				if (ads_obj != null) {          
						ads_obj.SendMessage ("buy_remove_ads");
				}
		}

		public void open_nec_panel ()
		{
				adv_panel.SetActive (false);
				nec_panel.SetActive (true);
		}

		public void open_store_panel ()
		{
				adv_panel.SetActive (false);
				mstore.SetActive (true);
				// The store is told which panel was visible so it can return there; if several
				// panels are active, it receives one message for each, in this order.
				if (main_menu_panel.activeInHierarchy) {
						GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", main_menu_panel);
				}
				if(setting_menu_panel.activeInHierarchy){
						GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", setting_menu_panel);
				}
				if(Weapon_Selection.activeInHierarchy){
						GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", Weapon_Selection);
				}
				if(mission_selection_panel.activeInHierarchy){
						GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", mission_selection_panel);
				}
				if(level_selection_panel.activeInHierarchy){
						GameObject.FindGameObjectWithTag ("store").SendMessage ("prev_panel_rec", level_selection_panel);
				}
		}
	
}
