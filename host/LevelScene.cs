// The level scene ("1", build index 1): the player with its camera and weapons, the canvas with InGameGUI's panels,
// the managers, spawner, sounds, birds and barrels, carrying the game's own components wired as the game's scene wires them.
using UnityEngine;
using UnityEngine.UI;

public static class LevelScene
{
	const int levels = 91;

	public static void build()
	{
		LevelPrefabs.make();

		// The canvas: game_starter, InGameGUI (tag ingamegui) and GameManager share it, as their messages need. It starts
		// first, GameManager before InGameGUI: the kills it zeroes are shown, then the player shows its armour.
		GameObject canvas = new GameObject("Canvas");
		canvas.tag = "ingamegui";
		canvas.AddComponent<GameManager>();
		InGameGUI gui = canvas.AddComponent<InGameGUI>();
		canvas.AddComponent<Share>();

		// The player: looks by finger drags, fires the gun, takes damage. Layer 8 keeps it out of the aiming rays.
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.layer = 8;
		player.AddComponent<SphereCollider>().radius = 0.5f;
		GameObject cam = Art.child(player, "main_camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().fieldOfView = 60f;
		cam.AddComponent<AudioSource>();
		cam.AddComponent<AudioPause>();
		cam.AddComponent<play_fx>().click_sound = Art.clip("click", 0.2f);
		ColorCorrectionEffect color = cam.AddComponent<ColorCorrectionEffect>();
		color.shader = Shader.Find("Hidden/Grayscale Effect");
		color.textureRamp = Art.texture("color_ramp");
		cam.AddComponent<EdgeDetectEffect>().shader = Shader.Find("Hidden/Edge Detect X");
		dummy_graphics crosshair = cam.AddComponent<dummy_graphics>();
		crosshair.cross_hair = Art.texture("cross_hair");
		crosshair.cross_hair.width = 64;
		crosshair.cross_hair.height = 64;
		crosshair.simple_bullet = LevelPrefabs.simple_bullet;
		crosshair.golden_bullet = LevelPrefabs.golden_bullet;

		// Weapons: 0 the rocket launcher, 1 the sniper (drawn with play_animation); keys F and G.
		GameObject weapons_obj = Art.child(cam, "weapon_controller");
		weapons_obj.tag = "weapon_controller";
		WeaponController weapons = weapons_obj.AddComponent<WeaponController>();
		weapons.weapon_models = new GameObject[] { Art.child(weapons_obj, "rocket_launcher"), Art.child(weapons_obj, "sniper") };
		weapons.WeaponLists = weapons.weapon_models;
		weapons.change_btn_texs = new Texture2D[] { Art.texture("rocket_launcher_btn"), Art.texture("sniper_btn") };
		weapons.weapon_models[0].AddComponent<WeaponLauncher>().missile = LevelPrefabs.missile;
		WeaponLauncher sniper_launcher = weapons.weapon_models[1].AddComponent<WeaponLauncher>();
		sniper_launcher.missile = LevelPrefabs.missile;
		sniper_launcher.fire_interval = 0.3f;
		play_animation draw = weapons.weapon_models[1].AddComponent<play_animation>();
		draw.start_angle = new Vector3(40f, 0f, 0f);

		Gun gun = player.AddComponent<Gun>();
		gun.bullet = LevelPrefabs.player_bullet;
		gun.gun_model = weapons.weapon_models[1];
		// The sniper sits low and right before the camera, so the casings it ejects drop clear of the player's collider.
		gun.gun_model.transform.localPosition = new Vector3(0.3f, -0.3f, 0.6f);
		gun.shell = LevelPrefabs.shell;
		player.AddComponent<FPSInputController>();
		MouseLook look = player.AddComponent<MouseLook>();
		look.slider_obj = Art.child(player, "look_slider");
		look.slider_tex = look.slider_obj.AddComponent<GUITexture>();
		look.slider_obj.SetActive(false);
		player_damage_controller damage = player.AddComponent<player_damage_controller>();
		damage.damage_shower_texture = Art.add<GUITexture>(player, "damage_shower");
		damage.damage_shower_texture.color = new Color(1f, 0f, 0f, 0.5f);
		damage.ragdol_player = LevelPrefabs.player_ragdoll;

		// The HUD.
		gui.ingame_penel = Art.child(canvas, "ingame_panel");
		GameObject hud = gui.ingame_penel;
		damage.ingame_panel = hud;
		// The fire button fires the gun while held; WeaponController takes its GUITexture (an empty rect) for touch launches.
		continous_clicked fire = Art.add<continous_clicked>(hud, "fire_btn");
		fire.gameObject.AddComponent<Image>();
		fire.gameObject.AddComponent<GUITexture>();
		// Key G shows the weapon now in hand on the change button.
		Art.add<GUITexture>(hud, "change_weapon");
		gui.health_value_count = Art.text(hud, "health", "100");
		gui.enemies_killed_count = Art.text(hud, "kills", "0");
		gui.armour_label = Art.child(hud, "armour_label");
		gui.armour_value_count = Art.text(gui.armour_label, "armour", "0");
		gui.air_strike_count = Art.text(hud, "air_strikes", "0");
		gui.medi_kit_count = Art.text(hud, "medic_kits", "0");
		// The clip: one icon per loaded bullet (icon 0 unused), and the fired-bullet animation.
		clip_size_manager clip = Art.add<clip_size_manager>(hud, "clip");
		clip.bullets = new GameObject[6];
		for (int i = 0; i < clip.bullets.Length; i++)
		{
			clip.bullets[i] = Art.add<Image>(clip.gameObject, "clip_bullet_" + i).gameObject;
		}
		clip.fired_bullet_anim = Art.add<Animation>(clip.gameObject, "fired_bullet").gameObject;
		clip.fired_bullet_anim.AddComponent<on_enable_anim>();
		clip.fired_bullet_anim.SetActive(false);

		// Zoom buttons: touches on their screen rects step the zoom.
		GameObject zoom = Art.child(hud, "zoom_panel");
		zoom.tag = "zoom_panel";
		zoom_button(zoom, "zoom_in", ZoomInOut.ButtonType.zoomIn, 700f);
		zoom_button(zoom, "zoom_out", ZoomInOut.ButtonType.zoomOut, 600f);

		// The start panel shows the level until start_the_game.
		game_starter starter = canvas.AddComponent<game_starter>();
		starter.start_panel = Art.child(canvas, "start_panel");
		Art.text(starter.start_panel, "start_title", "LEVEL");
		starter.level_show_text = Art.text(starter.start_panel, "level_number");
		starter.start_objs = new GameObject[] { zoom };
		starter.prefabs_enemy_objs = LevelPrefabs.enemy_types;
		starter.env_array = LevelPrefabs.env_for_level;
		starter.env_array_pos = new Transform[starter.env_array.Length];
		Transform env_pos = new GameObject("env_position").transform;
		for (int i = 0; i < starter.env_array.Length; i++)
		{
			starter.env_array_pos[i] = env_pos;
		}

		// The other panels, hidden until a button shows them.
		gui.pause_panel = panel(canvas, "pause_panel", "PAUSED");
		gui.level_success_panel = panel(canvas, "level_success_panel", "MISSION ACCOMPLISHED");
		GameObject success = gui.level_success_panel;
		gui.game_end_total_coins = Art.text(success, "total_coins");
		gui.game_end_enimies_killed_count = Art.text(success, "enemies_killed");
		popup_scaling stamp = Art.add<popup_scaling>(success, "mission_stamp");
		stamp.curve = Art.curve();
		stamp.next_obj = new GameObject[0];
		stamp.initial_scale_factor = 3f;
		stamp.final_scale_factor = 1f;
		GameObject doubler = Art.child(success, "double_coins");
		doubler.tag = "double_coins";
		doubler.AddComponent<double_coins>();
		gui.level_fail_panel = panel(canvas, "level_fail_panel", "MISSION FAILED");
		Art.add<RawImage>(gui.level_fail_panel, "fail_fade").gameObject.AddComponent<curve_fadeout>().curve = Art.curve();
		gui.rate_us_panel = panel(canvas, "rate_us_panel", "RATE US?");
		gui.rate_us_panel.AddComponent<rate_us_panel>();
		gui.share_us_panel = panel(canvas, "share_panel", "SHARE FOR 100 COINS?");
		gui.share_added_coins = panel(canvas, "share_added_coins_panel", "100 COINS ADDED");
		gui.doubled_panel = panel(canvas, "doubled_panel", "COINS DOUBLED");
		gui.double_coins_text = Art.text(gui.doubled_panel, "doubled_coins");

		// Scratches of the bird attack.
		gui.scrath_panel = panel(canvas, "scratch_panel", null);
		damage.scraths = gui.scrath_panel;
		scratch_effect scratch = Art.add<Image>(gui.scrath_panel, "scratch").gameObject.AddComponent<scratch_effect>();
		scratch.child_image = Art.add<Image>(scratch.gameObject, "scratch_fill");

		// Loading: counts up while a scene loads.
		gui.loading_obj = panel(canvas, "loading_panel", null);
		loading_text loading = gui.loading_obj.AddComponent<loading_text>();
		loading.objs = new GameObject[0];
		loading.loading_string = Art.text(gui.loading_obj, "loading_string", "LOADING ...");
		loading.percentage_loaded = Art.text(gui.loading_obj, "percentage_loaded", "0%");
		loading.loading_bar = Art.add<Image>(gui.loading_obj, "loading_bar");
		loading.loading_bar.fillAmount = 0f;

		// In-game item store (pauses while open) and the coin packs, as in the menu.
		gui.store_panel = panel(canvas, "store_panel", "STORE");
		store_selection store = gui.store_panel.AddComponent<store_selection>();
		store.loading_panel = gui.loading_obj;
		store.total_coins_label = Art.value_label(gui.store_panel, "store_coins", show_values.value_type.coins);
		Art.value_label(gui.store_panel, "store_medic_count", show_values.value_type.medic);
		Art.value_label(gui.store_panel, "store_air_strike_count", show_values.value_type.airstrike);
		Art.store_items(gui.store_panel);
		store.nec_panel = panel(canvas, "nec_panel", "COIN PACKS");
		store.nec_panel.tag = "nec";
		Art.coin_packs(store.nec_panel);

		// The bird attack's red fade-in.
		curve_fadeout_image bird_fade = Art.add<Image>(canvas, "bird_attack_fade").gameObject.AddComponent<curve_fadeout_image>();
		bird_fade.curve = Art.curve();
		bird_fade.next_obj = new GameObject[0];
		bird_fade.gameObject.SetActive(false);

		// Managers found by tag, and golden_bullet_setter, which clears a golden shot cut short.
		GameObject manager = new GameObject("GameManager1");
		manager.AddComponent<GameManager1>();
		Art.add<golden_bullet_setter>(null, "golden_bullet_setter");
		Art.add<store_item_controller>(null, "store_item_controller", "store_item_controller").jet = LevelPrefabs.jet;
		Art.add<tut_manager>(null, "tut_manager", "tut_manager").enemy_hint_obj = LevelPrefabs.hint;
		Art.add<enemy_effect_controller>(null, "enemy_effect_controller", "enemy_effect_controller").fade_in_object = bird_fade.gameObject;

		// Waves: small counts so a level can be won by hand; a humvee on every third level from 2, a helicopter from 3.
		enemy_spawner spawner = Art.add<enemy_spawner>(null, "enemy_spawner", "enemy_spawner");
		spawner.enemy_soldier_prefab = LevelPrefabs.soldier;
		spawner.humvee_prefab = LevelPrefabs.humvee;
		spawner.heli_prefab = LevelPrefabs.heli;
		spawner.number_of_waves = new int[levels];
		spawner.max_number_of_waves = new int[levels];
		spawner.number_of_humvees = new int[levels];
		spawner.number_of_helis = new int[levels];
		for (int l = 0; l < levels; l++)
		{
			spawner.number_of_waves[l] = l <= 3 ? 1 : 2;
			spawner.max_number_of_waves[l] = 3;
			spawner.number_of_humvees[l] = l % 3 == 2 ? 1 : 0;
			spawner.number_of_helis[l] = l % 3 == 0 && l > 0 ? 1 : 0;
		}

		// Sounds.
		GameObject music = new GameObject("ingame_music");
		music.tag = "ingame_music";
		music.AddComponent<AudioSource>().loop = true;
		music.GetComponent<AudioSource>().clip = Art.clip("ingame_music_1", 90f);
		music.AddComponent<AudioPause>().isMusic = true;
		ingame_music tunes = music.AddComponent<ingame_music>();
		tunes.clip1 = music.GetComponent<AudioSource>().clip;
		tunes.clip2 = Art.clip("ingame_music_2", 90f);
		interactive_sounds();

		// Birds fly between the container's waypoints (its first transform, the container itself, is skipped), ahead of the player.
		int level = Mathf.Clamp(GameManager.level_no, 1, levels - 1);
		env = LevelPrefabs.env_for_level[level].GetComponent<array_start_pos>();
		GameObject birds = new GameObject("bird_moving_container");
		birds.tag = "bird_moving_container";
		birds.transform.position = env_point(env.player_start_pos) + new Vector3(0f, 12f, 30f);
		for (int i = 0; i < 4; i++)
		{
			Art.child(birds, "bird_waypoint_" + i).transform.localPosition = new Vector3(i % 2 == 0 ? -25f : 25f, i * 3f, i < 2 ? 0f : 25f);
		}
		GameObject bird = new GameObject("bird");
		bird.transform.position = birds.transform.position;
		bird_movement_1 flight = bird.AddComponent<bird_movement_1>();
		flight.anim = bird.AddComponent<Animation>();
		flight.animations = new string[] { "bird_idle", "bird_fly", "bird_attack", "bird_kill", "bird_dead" };

		// An oil barrel between the first two positions where enemy_spawner's waves come in.
		GameObject barrel = new GameObject("barrel");
		barrel.transform.position = (env_point(env.array_enemy_pos[0]) + env_point(env.array_enemy_pos[1])) * 0.5f;
		barrel.AddComponent<MeshRenderer>();
		BoxCollider barrel_box = barrel.AddComponent<BoxCollider>();
		barrel_box.size = new Vector3(1f, 1.5f, 1f);
		barrel_box.center = new Vector3(0f, 0.75f, 0f);
		barrel.AddComponent<on_barrel_explode>().destroy_prefab = LevelPrefabs.explosion;
	}

	static array_start_pos env;

	// Where a point of the level's environment prefab lands once game_starter places it at env_position (the origin).
	static Vector3 env_point(Transform point)
	{
		return point.position - env.transform.position;
	}

	static void interactive_sounds()
	{
		interactive_sound_player sounds = Art.add<interactive_sound_player>(null, "interactive_sound", "interactive_sound");
		sounds.audio_player = sounds.gameObject.AddComponent<AudioSource>();
		sounds.gameObject.AddComponent<AudioPause>();
		sounds.mans_left = clips("mans_left", 3);
		sounds.dont_waste_bullet = clips("dont_waste_bullet", 2);
		sounds.golden_bullet = clips("golden_bullet", 2);
		sounds.kill_them_all = clips("kill_them_all", 2);
		sounds.mission_accom = clips("mission_accomplished", 2);
		sounds.you_are_spotted = clips("you_are_spotted", 2);
		sounds.generic_mission_fail = clips("mission_failed", 2);
		sounds.wave_sounds = clips("wave", 2);
		sounds.head_shot = Art.clip("head_shot");
		sounds.looser = Art.clip("looser");
		sounds.open_fire = Art.clip("open_fire");
		sounds.random_military_sound = Art.clip("random_military_sound");
		sounds.request_air_support = Art.clip("request_air_support", 2f);
		sounds.shoot_for_head = Art.clip("shoot_for_head");
		sounds.try_again = Art.clip("try_again");
		sounds.try_some_time = Art.clip("try_some_time");
		sounds.under_heavy_fire = Art.clip("under_heavy_fire");
		sounds.you_are_notgood = Art.clip("you_are_notgood");
		sounds.you_not_forjob = Art.clip("you_not_forjob");
		sounds.spotted_sound = Art.clip("spotted");
		sounds.fire_sound = Art.clip("sniper_fire", 0.5f);
		sounds.barrel_blast = Art.clip("barrel_blast", 2f);
	}

	static AudioClip[] clips(string name, int count)
	{
		AudioClip[] result = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			result[i] = Art.clip(name + "_" + (i + 1), 2f);
		}
		return result;
	}

	// A panel hidden until a script shows it, with its title text.
	static GameObject panel(GameObject parent, string name, string title)
	{
		GameObject go = Art.child(parent, name);
		if (title != null)
		{
			Art.text(go, name.Replace("_panel", "") + "_title", title);
		}
		go.SetActive(false);
		return go;
	}

	static void zoom_button(GameObject parent, string name, ZoomInOut.ButtonType type, float y)
	{
		ZoomInOut button = Art.add<ZoomInOut>(parent, name);
		button.guiBtn = button.gameObject.AddComponent<GUITexture>();
		button.guiBtn.pixelInset = new Rect(1180f, y, 80f, 80f);
		button.imgActive = Art.texture(name + "_active");
		button.imgSimple = Art.texture(name);
		button.btnType = type;
	}
}
