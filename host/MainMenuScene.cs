// The main menu scene ("main_menu", build index 0): the camera, music, managers, the ads object and the menu canvas
// with its panels, carrying the game's own components wired as the game's scene wires them.
using UnityEngine;
using UnityEngine.UI;

public static class MainMenuScene
{
	public static void build()
	{
		// Camera.main: every menu script sends it "Click", which play_fx plays on its AudioSource (a sound, so AudioPause).
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<AudioPause>();
		cam.AddComponent<play_fx>().click_sound = Art.clip("click", 0.2f);

		GameObject music = new GameObject("menu_music");
		AudioSource music_source = music.AddComponent<AudioSource>();
		music_source.clip = Art.clip("menu_music", 60f);
		music_source.loop = true;
		music.AddComponent<AudioPause>().isMusic = true;

		GameObject manager = new GameObject("GameManager1");
		manager.AddComponent<GameManager1>();
		manager.AddComponent<Share>();

		GameObject link_obj = new GameObject("links");
		link_obj.AddComponent<links>().plate_form = links.game_for.android;
		link_obj.AddComponent<remote_more_games>();

		// The ads and store object; infinite_object keeps the first one alive into the level.
		GameObject ads = new GameObject("ads_obj");
		ads.tag = "ads_obj";
		ads.AddComponent<infinite_object>();
		ads.AddComponent<read_date>();
		ads.AddComponent<ads_calling>();
		admob_ads_implementation admob = ads.AddComponent<admob_ads_implementation>();
		admob.banner_string = "YOUR_ADMOB_BANNER_ID";
		admob.inst_string1 = "YOUR_ADMOB_INTERSTITIAL_ID";
		admob.inst_mediation = "YOUR_ADMOB_HOUSE_INTERSTITIAL_ID";
		ads.AddComponent<fb_ads_implmentation>().banner = "YOUR_FB_BANNER_PLACEMENT";
		fb_interstital fb_ins = ads.AddComponent<fb_interstital>();
		fb_ins.fb_ins_cpm = "YOUR_FB_CPM_PLACEMENT";
		fb_ins.fb_ins_fill = "YOUR_FB_FILL_PLACEMENT";
		ads.AddComponent<chartboost_implementation>();
		ads.AddComponent<unity_ads_calling>();
		ads.AddComponent<UnityAdsInitializer>();
		ads.AddComponent<Purchaser>();

		GameObject env = new GameObject("menu_env");
		env.SetActive(false);

		// The canvas: main_menu_1 takes every menu button (the mission and level buttons through their onClick); the panels are its direct children (inventory finds Weapon_Selection there).
		GameObject root = new GameObject("main_menu");
		main_menu_1 menu = root.AddComponent<main_menu_1>();
		menu.env_obj = env;
		menu.languages_panel = panel(root, "languages_panel");
		menu.main_menu_panel = panel(root, "main_menu_panel");
		menu.adv_panel = panel(root, "adv_panel");
		menu.mission_selection_panel = panel(root, "mission_selection_panel");
		menu.level_selection_panel = panel(root, "level_selection_panel");
		menu.Weapon_Selection = panel(root, "Weapon_Selection");
		menu.mstore = panel(root, "store_panel");
		menu.mstore.tag = "store";
		menu.nec_panel = panel(root, "nec_panel");
		menu.nec_panel.tag = "nec";
		menu.setting_menu_panel = panel(root, "setting_menu_panel");
		menu.share_panel = panel(root, "share_panel");
		menu.rate_us_panel = menu.share_panel;
		GameObject loading_panel = panel(root, "loading_panel");

		// Main menu: its texts follow the chosen language; the remove-ads button hides once ads are removed.
		GameObject main_panel = menu.main_menu_panel;
		Art.add<RawImage>(main_panel, "menu_bg").gameObject.AddComponent<curve_fadeout>().curve = Art.curve();
		language_text(main_panel, "play_text", "PLAY", "PLAY", "JOUER", "SPIELEN", "JUGAR", "العب");
		language_text(main_panel, "settings_text", "SETTINGS", "SETTINGS", "PARAMETRES", "EINSTELLUNGEN", "AJUSTES", "الإعدادات");
		Art.add<can_enable>(main_panel, "remove_ads_btn").is_remove_button = true;
		menu.adv_panel.AddComponent<open_adv_games>();

		// Exit: share, rate, stay (close_ingame_pressed) or quit.
		popup(menu.share_panel);
		menu.share_panel.AddComponent<rate_us_panel>();

		mission_sel_locking missions = menu.mission_selection_panel.AddComponent<mission_sel_locking>();
		missions.mission_unlocked = new GameObject[3];
		missions.mission_locked = new GameObject[3];
		for (int m = 0; m < 3; m++)
		{
			int mission = m;
			missions.mission_unlocked[m] = Art.text(menu.mission_selection_panel, "mission_btn_" + m, "MISSION " + (m + 1)).gameObject;
			missions.mission_unlocked[m].AddComponent<Button>().onClick.AddListener(() => menu.mission_btn_pressed(mission));
			missions.mission_locked[m] = Art.text(menu.mission_selection_panel, "mission_btn_" + m + "_locked", "locked").gameObject;
		}

		level_selection_locking levels = menu.level_selection_panel.AddComponent<level_selection_locking>();
		levels.unlocked_levels = new GameObject[mission_sel_locking.levels_in_mission + 1];
		levels.locked_levels = new GameObject[mission_sel_locking.levels_in_mission + 1];
		for (int l = 1; l <= mission_sel_locking.levels_in_mission; l++)
		{
			int level = l;
			levels.unlocked_levels[l] = Art.text(menu.level_selection_panel, "level_btn_" + l, l.ToString()).gameObject;
			levels.unlocked_levels[l].AddComponent<Button>().onClick.AddListener(() => menu.level_btn_pressed(level));
			levels.locked_levels[l] = Art.text(menu.level_selection_panel, "level_btn_" + l + "_locked", "locked").gameObject;
		}

		// Weapon selection: its coin label is the first show_values made, the one show_total_coins finds.
		GameObject weapon_panel = menu.Weapon_Selection;
		weapon_selection weapons = weapon_panel.AddComponent<weapon_selection>();
		weapons.total_coins_text = Art.value_label(weapon_panel, "weapon_coins", show_values.value_type.coins);
		weapons.not_enough_coinobj = popup(panel(weapon_panel, "not_enough_coins"));
		weapons.not_enough_coinobj.AddComponent<diable_after>();
		Art.text(weapons.not_enough_coinobj, "not_enough_coins_text", "NOT ENOUGH COINS");
		weapons.level_sel_panel = menu.level_selection_panel;
		weapons.store_panel = menu.mstore;
		int[] gun_prices = { 0, 0, 1500, 3000 };
		weapons.guns = new GameObject[gun_prices.Length];
		for (int n = 1; n < gun_prices.Length; n++)
		{
			GameObject gun_obj = Art.child(weapon_panel, "gun_" + n);
			guns gun = gun_obj.AddComponent<guns>();
			gun.this_weapon_no = n;
			gun.locked_obj = Art.text(gun_obj, "gun_" + n + "_locked", "LOCKED").gameObject;
			Art.text(gun.locked_obj, "gun_" + n + "_price", gun_prices[n].ToString());
			gun.unlocked_obj = Art.text(gun_obj, "gun_" + n + "_unlocked", "UNLOCKED").gameObject;
			upgrade_bar(gun.unlocked_obj, n, "damage", 1, 5, weapons.not_enough_coinobj);
			upgrade_bar(gun.unlocked_obj, n, "zoom", 1, 3, weapons.not_enough_coinobj);
			inventory clip = upgrade_bar(gun.unlocked_obj, n, "clipsize", 3, 5, weapons.not_enough_coinobj);
			clip_size_controller blips = clip.gameObject.AddComponent<clip_size_controller>();
			blips.weapon_number = n;
			blips.initial_value = clip.initial_value;
			blips.final_value = clip.final_value;
			blips.upgrade_prices = clip.upgrade_prices;
			blips.upgrade_price_text = clip.upgrade_price_text;
			blips.upgrade_btn = clip.upgrade_btn;
			blips.upgrade_btn.GetComponent<Button>().onClick.AddListener(blips.activate_blips);
			blips.blips = new GameObject[clip.final_value + 1];
			for (int b = 1; b <= clip.final_value; b++)
			{
				blips.blips[b] = Art.child(clip.gameObject, "gun_" + n + "_clipsize_blip_" + b);
			}
			weapons.guns[n] = gun_obj;
		}

		// Item store: each buy button's purchase_meta holds its price and count.
		store_selection store = menu.mstore.AddComponent<store_selection>();
		store.weapon_sel_panel = weapon_panel;
		store.nec_panel = menu.nec_panel;
		store.loading_panel = loading_panel;
		store.total_coins_label = Art.value_label(menu.mstore, "store_coins", show_values.value_type.coins);
		Art.value_label(menu.mstore, "medic_count", show_values.value_type.medic);
		Art.value_label(menu.mstore, "air_strike_count", show_values.value_type.airstrike);
		Art.store_items(menu.mstore);

		// Coin packs (in-app purchases through Purchaser on the ads object).
		nec_selection packs = Art.coin_packs(menu.nec_panel);
		packs.adv_panel = menu.adv_panel;
		packs.main_menu_panel = main_panel;

		// Settings: music and sound buttons swap their sprite; the slider sets the look sensitivity.
		sound_button(menu.setting_menu_panel, "music_btn");
		sound_button(menu.setting_menu_panel, "sound_btn");
		Slider slider = Art.add<Slider>(menu.setting_menu_panel, "sensitivity_slider");
		sensitivity_value sensitivity = slider.gameObject.AddComponent<sensitivity_value>();
		sensitivity.sen_slider = slider;
		slider.onValueChanged.AddListener(sensitivity.on_slider_change);

		// Loading: counts up while scene 1 loads.
		loading_panel.AddComponent<Image>();
		curve_fadeout_image fade = loading_panel.AddComponent<curve_fadeout_image>();
		fade.curve = Art.curve();
		fade.next_obj = new GameObject[0];
		loading_text loading = loading_panel.AddComponent<loading_text>();
		loading.objs = new GameObject[0];
		loading.loading_string = Art.text(loading_panel, "loading_string", "LOADING ...");
		loading.percentage_loaded = Art.text(loading_panel, "percentage_loaded", "0%");
		loading.loading_bar = Art.add<Image>(loading_panel, "loading_bar");
		loading.loading_bar.fillAmount = 0f;
	}

	// A panel: hidden until a script shows it.
	static GameObject panel(GameObject parent, string name)
	{
		GameObject go = Art.child(parent, name);
		go.SetActive(false);
		return go;
	}

	// Pops in from half size each time it is shown.
	static GameObject popup(GameObject go)
	{
		popup_scaling pop = go.AddComponent<popup_scaling>();
		pop.curve = Art.curve();
		pop.next_obj = new GameObject[0];
		pop.initial_scale_factor = 0.5f;
		pop.final_scale_factor = 1f;
		return go;
	}

	static void language_text(GameObject parent, string name, params string[] texts)
	{
		Art.text(parent, name).gameObject.AddComponent<language_changer>().texts = texts;
	}

	static void sound_button(GameObject parent, string name)
	{
		sprite_switch swap = Art.add<Image>(parent, name).gameObject.AddComponent<sprite_switch>();
		swap.image_1 = Art.sprite(name + "_on");
		swap.image_2 = Art.sprite(name + "_off");
	}

	// One upgrade row of a weapon: the bar's fill, the upgrade button and the next level's price (prices indexed by level).
	static inventory upgrade_bar(GameObject parent, int weapon, string stat, int initial, int final, GameObject not_enough)
	{
		string name = "gun_" + weapon + "_" + stat;
		inventory bar = Art.add<inventory>(parent, name);
		bar.inventory_name = stat;
		bar.weapon_number = weapon;
		bar.initial_value = initial;
		bar.final_value = final;
		bar.upgrade_prices = new int[final + 1];
		for (int level = 1; level <= final; level++)
		{
			bar.upgrade_prices[level] = level * 100 * weapon;
		}
		bar.bar_image = Art.add<Image>(bar.gameObject, name + "_fill");
		bar.upgrade_btn = Art.child(bar.gameObject, name + "_upgrade");
		bar.upgrade_btn.AddComponent<Button>().onClick.AddListener(bar.upgrade_pressed);
		bar.upgrade_price_text = Art.text(bar.upgrade_btn, name + "_price");
		bar.not_enough_coinobj = not_enough;
		return bar;
	}
}
