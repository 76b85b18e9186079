/*
 * Drives the game end to end through the Play harness: each test seeds settings as key=value
 * strings, opens a level with start_level, feeds scripted commands (click, wait, aim, hold, gui)
 * to run, and then checks panel visibility, on-screen texts, PlayerPrefs and static game state.
 * run returns the text the game printed, so sounds, ads, scene loads and opened URLs are checked
 * with Assert.Contains on it. The helpers win, lose, shown, bar_scale and until hold the steps the
 * tests share. Within one Play, relaunch is called before starting a further level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests
{
	/// <summary>
	/// Starts the round and triggers air strikes until the success panel shows, returning
	/// everything printed along the way. Each pass uses one air strike, so tests that call it seed
	/// air_strike_count; in the level-9 test below, three strikes are used.
	/// </summary>
	static string win(Play play)
	{
		string printed = play.run("click Canvas start_the_game", "wait 1");
		// The panel is checked before each strike, so a round already won takes no extra strike.
		// After five tries the method returns anyway, and the caller's asserts decide the outcome.
		for (int i = 0; i < 5 && !play.find("level_success_panel").activeInHierarchy; i++)
		{
			printed += play.run("click Canvas air_strike_pressed", "wait 6");
		}
		// The final one-second wait lets the end-of-level panels settle before callers read them.
		return printed + play.run("wait 1");
	}

	/// <summary>
	/// Loses by alarming the bird. The alarmed-bird test shows the fail panel about 15 seconds
	/// after start_shooting (4 + 4.5 + 1 + 5.5), which is why this waits 15.
	/// </summary>
	static string lose(Play play)
	{
		return play.run("click Canvas start_the_game", "click bird start_shooting", "wait 15");
	}

	static bool shown(Play play, string name)
	{
		// activeInHierarchy also counts an object as hidden when any parent is inactive.
		return play.find(name).activeInHierarchy;
	}

	/// <summary>
	/// The x of the foreground scale is read as the soldier's health fraction: 1 at full health and
	/// 0.5 after the barrel wound.
	/// </summary>
	static Vector3 bar_scale(GameObject soldier)
	{
		return soldier.GetComponentInChildren<health_bar_controller>().fg_object.transform.localScale;
	}

	[Fact]
	public void pause_resume_restart_next_and_home_move_through_the_level()
	{
		using (Play play = new Play("total_coins=5000", "air_strike_count=5"))
		{
			// The second argument is the level number: "next" from level 1 shows "2", and from
			// level 5 shows "6".
			play.start_level(0, 1);
			play.run("click Canvas start_the_game");
			// Pausing prints an ad line, freezes time (timeScale 0) and swaps the in-game panel
			// for the pause panel. Resume restores all three.
			Assert.Contains("ad: ", play.run("click Canvas paused_btn_pressed"));
			Assert.True(shown(play, "pause_panel"));
			Assert.False(shown(play, "ingame_panel"));
			Assert.Equal(0f, Time.timeScale);
			play.run("click Canvas resume_pressed");
			Assert.False(shown(play, "pause_panel"));
			Assert.True(shown(play, "ingame_panel"));
			Assert.Equal(1f, Time.timeScale);

			play.run("click Canvas paused_btn_pressed", "wait 1");
			// Restart reloads scene 1 and returns to the start panel rather than straight into
			// play.
			Assert.Contains("scene: 1", play.run("click Canvas restart_btn_pressed", "wait 3"));
			Assert.True(shown(play, "start_panel"));
			win(play);
			Assert.Contains("scene: 1", play.run("click Canvas next_button_pressed", "wait 3"));
			Assert.Equal("2", play.text("level_number"));
			// One air strike on level 2 is enough to move the kill counter off "0".
			play.run("click Canvas start_the_game", "click Canvas air_strike_pressed", "wait 5");
			Assert.NotEqual("0", play.text("kills"));
			Assert.Contains("scene: main_menu", play.run("click Canvas home_btn_pressed", "wait 3"));
			// After going home and reopening level 1, the counter reads "0" again, so kills do not
			// carry over between visits.
			play.start_level(0, 1);
			Assert.Equal("0", play.text("kills"));
		}
	}

	[Fact]
	public void winning_shows_and_saves_the_coins_and_the_video_doubles_them()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// Two strikes clear all four soldiers of level 1. The waits give the second strike
			// time to finish before the success panel is read.
			play.run("click Canvas start_the_game", "wait 1", "click Canvas air_strike_pressed", "wait 6", "click Canvas air_strike_pressed", "wait 8");
			Assert.True(shown(play, "level_success_panel"));
			Assert.False(shown(play, "ingame_panel"));
			Assert.Equal("4", play.text("enemies_killed"));
			// The total_coins text shows only this level's earnings, while PlayerPrefs holds the
			// running total. With 20 earned, 5020 is saved.
			int coins = int.Parse(play.text("total_coins"));
			Assert.Equal(5000 + coins, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));

			// Doubling shows 2 × coins but adds the earned amount only once more. With 20 earned,
			// the panel shows 40 and 5040 is saved.
			Assert.Contains("rewarded video", play.run("click double_coins double_coins_pressed"));
			Assert.True(shown(play, "doubled_panel"));
			Assert.Equal((2 * coins).ToString(), play.text("doubled_coins"));
			Assert.Equal(5000 + 2 * coins, PlayerPrefs.GetInt("total_coins"));
		}
	}

	[Fact]
	public void losing_shows_the_fail_panel_saves_nothing_and_the_store_replays()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=1"))
		{
			play.start_level(0, 1);
			// One strike kills two of the four soldiers before the bird is alarmed.
			play.run("click Canvas start_the_game", "click Canvas air_strike_pressed", "wait 5");
			Assert.Equal("2", play.text("kills"));
			play.run("click bird start_shooting", "wait 15");
			Assert.True(shown(play, "level_fail_panel"));
			Assert.False(shown(play, "level_success_panel"));
			// A loss leaves both saved coins and unlocked levels at their seeded values.
			Assert.Equal(5000, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));

			play.run("click Canvas buy_button_pressed");
			Assert.True(shown(play, "store_panel"));
			Assert.False(shown(play, "level_fail_panel"));
			// The store's play button reloads scene 1, as restart does.
			Assert.Contains("scene: 1", play.run("click store_panel play_btn_pressed", "wait 3"));
			Assert.True(shown(play, "start_panel"));
		}
	}

	[Fact]
	public void winning_the_furthest_level_unlocks_the_next_and_the_tenth_brings_three_air_strikes()
	{
		// levels_unlocked=9 makes level 9 the furthest level, so winning it unlocks level 10.
		using (Play play = new Play("total_coins=5000", "levels_unlocked=9", "air_strike_count=10"))
		{
			play.start_level(0, 9);
			win(play);
			Assert.Equal(10, PlayerPrefs.GetInt("levels_unlocked"));
			// Three strikes are used to win, and three are granted for reaching level 10, so the
			// count returns to 10.
			Assert.Equal(10 - 3 + 3, PlayerPrefs.GetInt("air_strike_count"));

			play.relaunch();
			play.start_level(0, 1);
			// Replaying level 1 unlocks nothing new and grants no strikes. Its two strikes leave
			// 8.
			win(play);
			Assert.True(shown(play, "level_success_panel"));
			Assert.Equal(10, PlayerPrefs.GetInt("levels_unlocked"));
			Assert.Equal(10 - 2, PlayerPrefs.GetInt("air_strike_count"));
		}
	}

	// level 5 sends a humvee, level 6 a helicopter
	[Fact]
	public void coins_pay_four_to_seven_a_soldier_five_a_humvee_and_ten_a_helicopter()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=9", "air_strike_count=20"))
		{
			// Each level gets a fresh relaunch, so the static GameManager vehicle counters read
			// below belong to that level's win.
			foreach (int level in new int[] { 5, 6 })
			{
				play.relaunch();
				play.start_level(0, level);
				win(play);
				int kills = int.Parse(play.text("enemies_killed"));
				// Vehicle coins are taken out first so the rest can be split per soldier.
				int vehicles = GameManager.humvee_destroyed * 5 + GameManager.heli_destroyed * 10;
				int coins = int.Parse(play.text("total_coins"));
				Assert.True(kills >= 7 && vehicles > 0);
				// The rest must divide evenly by the kills, so every soldier in one level pays the
				// same rate. For example, 8 kills, one humvee and 53 coins give 48 / 8 = 6, which
				// lies within 4 to 7.
				Assert.Equal(0, (coins - vehicles) % kills);
				Assert.InRange((coins - vehicles) / kills, 4, 7);
			}
		}
	}

	[Fact]
	public void every_third_end_asks_for_a_rating_and_once_rated_offers_a_share_for_100_coins()
	{
		using (Play play = new Play("total_coins=5000", "air_strike_count=2"))
		{
			play.start_level(0, 1);
			// Five losses and then a win make six level ends, restarting between them.
			for (int end = 1; end <= 6; end++)
			{
				if (end == 6)
				{
					win(play);
				}
				else
				{
					lose(play);
				}
				// The rating prompt appears only on the third end and the share prompt only on the
				// sixth.
				Assert.Equal(end == 3, shown(play, "rate_us_panel"));
				Assert.Equal(end == 6, shown(play, "share_panel"));
				if (end == 3)
				{
					// Rating opens rate_us_link, stores rate_us_pressed = 1 and closes the prompt.
					Assert.Contains("open url: " + links.rate_us_link, play.run("click rate_us_panel rate_us_ingame_pressed"));
					Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
					Assert.False(shown(play, "rate_us_panel"));
				}
				// There is no restart after the sixth end, so its share panel stays up for the
				// checks below.
				if (end < 6)
				{
					play.run("click Canvas restart_btn_pressed", "wait 3");
				}
			}
			int coins = int.Parse(play.text("total_coins"));
			int saved = PlayerPrefs.GetInt("total_coins");
			// Sharing adds 100 both to the shown earnings and to the saved total. A screen showing
			// 30 then shows "130".
			Assert.Contains("open url: https://www.facebook.com/sharer", play.run("click Canvas share_game"));
			Assert.True(shown(play, "share_added_coins_panel"));
			Assert.Equal((coins + 100).ToString(), play.text("total_coins"));
			Assert.Equal(saved + 100, PlayerPrefs.GetInt("total_coins"));
		}
	}

	[Fact]
	public void next_goes_to_the_menu_after_level_30_and_now_and_then_to_weapon_selection()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=40", "air_strike_count=20"))
		{
			// Level 30 is the cut-off: "next" from it goes to the main menu with level_no already
			// at 31, showing the menu panel, not weapon selection.
			play.start_level(0, 30);
			win(play);
			Assert.Contains("scene: main_menu", play.run("click Canvas next_button_pressed", "wait 3"));
			Assert.Equal(31, GameManager.level_no);
			Assert.True(shown(play, "main_menu_panel"));
			Assert.False(shown(play, "Weapon_Selection"));

			play.relaunch();
			// "next" from level 4 also goes to the main menu, but opens weapon selection. From
			// level 5, it goes straight to level 6 in scene 1.
			play.start_level(0, 4);
			win(play);
			Assert.Contains("scene: main_menu", play.run("click Canvas next_button_pressed", "wait 3"));
			Assert.True(shown(play, "Weapon_Selection"));
			Assert.False(shown(play, "main_menu_panel"));

			play.relaunch();
			play.start_level(0, 5);
			win(play);
			Assert.Contains("scene: 1", play.run("click Canvas next_button_pressed", "wait 3"));
			Assert.Equal("6", play.text("level_number"));
		}
	}

	[Fact]
	public void an_exploding_barrel_kills_the_soldiers_beside_it_with_its_blast_and_new_music()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// The gun is aimed at the barrel first. After one strike, two soldiers stand beside
			// it.
			play.run("click Canvas start_the_game", "aim barrel", "click Canvas air_strike_pressed", "wait 2.5");
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy_soldier").Length);
			// Holding fire for a second sets off the barrel. Its blast sound, the switch of the
			// in-game music clip to ingame_music_2, both remaining kills (2 → 4) and the barrel's
			// removal all follow.
			string printed = play.run("hold fire_btn 1", "wait 0.5");
			Assert.Contains("sound: barrel_blast", printed);
			Assert.Contains("sound: ingame_music_2", printed);
			Assert.Equal("ingame_music_2", play.get<AudioSource>("ingame_music").clip.name);
			Assert.Empty(GameObject.FindGameObjectsWithTag("enemy_soldier"));
			Assert.Equal("4", play.text("kills"));
			Assert.Null(GameObject.Find("barrel"));
		}
	}

	[Fact]
	public void a_barrel_blast_wounds_soldiers_within_15_and_alarms_those_further()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// After the strike's five seconds, two soldiers remain. The blast leaves both at half
			// health without adding kills.
			play.run("click Canvas start_the_game", "click Canvas air_strike_pressed", "wait 5", "click barrel explode_barrel", "wait 0.5");
			GameObject[] wounded = GameObject.FindGameObjectsWithTag("enemy_soldier");
			Assert.Equal(2, wounded.Length);
			Assert.All(wounded, soldier => Assert.Equal(0.5f, bar_scale(soldier).x, 3));
			Assert.Equal("2", play.text("kills"));

			play.relaunch();
			play.start_level(0, 1);
			// Without a strike, the barrel blast leaves the soldiers' health bars full.
			play.run("click Canvas start_the_game", "click barrel explode_barrel", "wait 10");
			GameObject[] alarmed = GameObject.FindGameObjectsWithTag("enemy_soldier");
			Assert.Equal(2, alarmed.Length);
			Assert.All(alarmed, soldier => Assert.Equal(1f, bar_scale(soldier).x));
			// Ten seconds after the blast, the player's health is no longer 100.
			Assert.NotEqual("100", play.text("health"));
		}
	}

	[Fact]
	public void an_alarmed_bird_chases_the_camera_slows_time_hides_the_gun_and_kills_the_player()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// The bird's starting distance from the camera is the baseline for the approach check.
			play.run("click Canvas start_the_game", "wait 1");
			Transform bird = play.find("bird").transform;
			float start = Vector3.Distance(bird.position, Camera.main.transform.position);
			// Within four seconds, the alarmed bird must have closed more than 5 units toward the
			// camera.
			play.run("click bird start_shooting", "wait 4");
			Assert.True(Vector3.Distance(bird.position, Camera.main.transform.position) < start - 5f);
			Assert.False(shown(play, "bird_attack_fade"));
			// At 8.5 seconds, the red fade is up, time runs at 0.2 and mouse look is off. A second
			// later, the gun is hidden.
			play.run("wait 4.5");
			Assert.True(shown(play, "bird_attack_fade"));
			Assert.Equal(0.2f, Time.timeScale);
			Assert.False(play.get<MouseLook>("Player").enabled);
			play.run("wait 1");
			Assert.False(shown(play, "sniper"));
			// The fail panel arrives about 15 seconds after the alarm, with time back at 1.
			play.run("wait 5.5");
			Assert.True(shown(play, "level_fail_panel"));
			Assert.Equal(1f, Time.timeScale);

			// with a single waypoint left, the bird keeps flying to it
			Transform[] points = play.find("bird_moving_container").GetComponentsInChildren<Transform>();
			// GetComponentsInChildren includes the container's own transform at index 0, so
			// starting at 2 keeps the container and exactly one waypoint.
			for (int i = 2; i < points.Length; i++)
			{
				Object.Destroy(points[i].gameObject);
			}
			// Object.Destroy takes effect at the end of the frame, so a frame must pass before the
			// container is read again.
			play.run("wait 0.1");
			bird_movement_1 flyer = bird.GetComponent<bird_movement_1>();
			// The container is re-read after the deletions, and next_pt is then called twice
			// against the single remaining point.
			flyer.get_trans_container();
			Play.returns(() => { flyer.next_pt(); flyer.next_pt(); });
		}
	}

	[Fact]
	public void the_golden_bullet_slows_time_carries_its_camera_to_the_last_soldier_and_flies_back()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// One shot kills one of the two soldiers, leaving the last one for the golden bullet.
			play.run("click Canvas start_the_game", "wait 1", "aim enemy_soldier", "hold fire_btn 0.1", "wait 1");
			GameObject last = GameObject.FindGameObjectWithTag("enemy_soldier");
			Assert.Single(GameObject.FindGameObjectsWithTag("enemy_soldier"));
			play.run("aim enemy_soldier", "aim enemy_soldier");
			// Firing at the last soldier plays the golden bullet sound, sets the static flag,
			// slows time to between 0.1 and 0.5 and hides the zoom panel.
			Assert.Contains("sound: golden_bullet_fire", play.run("gui Fire"));
			Transform cam = play.find("golden_cam").transform;
			float near = cam.position.z;
			Assert.True(golden_effect_controller.is_golden_bullet);
			Assert.InRange(Time.timeScale, 0.1f, 0.5f);
			Assert.False(shown(play, "zoom_panel"));
			play.run("wait 0.2");
			// The golden camera has moved more than 20 units along z within 0.2 seconds.
			Assert.True(cam.position.z > near + 20f);
			Assert.InRange(Time.timeScale, 0.1f, 0.5f);

			play.run("wait 0.3");
			// `== null` uses Unity's overloaded equality, so a destroyed soldier counts as gone,
			// as does one retagged dead_soldier.
			Assert.True(last == null || last.tag == "dead_soldier");
			Assert.Equal("2", play.text("kills"));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(shown(play, "zoom_panel"));
			// Once the kill lands, the camera is detached from the bullet, time is back at 1 and
			// the zoom panel returns. Half a second later, the camera is destroyed and the flag
			// cleared.
			Assert.Null(cam.parent);
			play.run("wait 0.5");
			Assert.True(cam == null);
			Assert.False(golden_effect_controller.is_golden_bullet);
		}
	}

	[Fact]
	public void camera_effects_draw_every_frame_through_their_materials()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			int blits = Graphics.blit_count;
			int frames = Time.frameCount;
			play.run("wait 0.5");
			// The harness blit counter grows by exactly two per frame while both camera effects
			// run. Edge detection draws last, with a threshold of 0.04.
			Assert.Equal(2 * (Time.frameCount - frames), Graphics.blit_count - blits);
			Assert.Equal("Hidden/Edge Detect X", Graphics.last_material.shader.name);
			Assert.Equal(0.04f, Graphics.last_material.GetFloat("_Treshold"), 5);

			// With edge detection off, grayscale draws last, using the same ramp texture instance
			// as the colour-correction component.
			play.get<EdgeDetectEffect>("main_camera").enabled = false;
			play.run("wait 0.1");
			Assert.Equal("Hidden/Grayscale Effect", Graphics.last_material.shader.name);
			Assert.Same(play.get<ColorCorrectionEffect>("main_camera").textureRamp, Graphics.last_material.GetTexture("_RampTex"));
		}
	}

	[Fact]
	public void each_level_gets_its_sky_light_and_fog_and_loses_shadows_and_mesh_colliders()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=3"))
		{
			play.start_level(0, 1);
			env_start_meta desert = play.get<env_start_meta>("env_desert(Clone)");
			// The chosen skybox must be one of the desert's skyboxes. Its index selects the colour
			// used for both the ambient light and the fog.
			int sky = System.Array.IndexOf(desert.skyboxes, RenderSettings.skybox);
			Assert.True(sky >= 0);
			Assert.Equal(desert.ambient_color[sky], RenderSettings.ambientLight);
			Assert.Equal(desert.ambient_color[sky], RenderSettings.fogColor);
			Assert.InRange(RenderSettings.fogDensity, 0.002f, 0.003f);

			play.relaunch();
			play.start_level(0, 3);
			GameObject snow = play.find("env_snow(Clone)");
			Assert.StartsWith("sky_snow", RenderSettings.skybox.name);
			Assert.Equal(0.002f, RenderSettings.fogDensity);
			// The snow prefab (envs[2] for level 3) has mesh colliders, yet none exist in the
			// scene. The level's renderers cast and receive no shadows.
			Assert.NotEmpty(LevelPrefabs.envs[2].GetComponentsInChildren<MeshCollider>());
			Assert.Empty(Object.FindObjectsOfType(typeof(MeshCollider)));
			Assert.All(snow.GetComponentsInChildren<MeshRenderer>(), mesh => Assert.False(mesh.receiveShadows));
			Assert.All(snow.GetComponentsInChildren<MeshRenderer>(), mesh => Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, mesh.shadowCastingMode));
			// The ground keeps a BoxCollider, so the terrain stays solid.
			Assert.NotNull(snow.transform.Find("ground").GetComponent<BoxCollider>());
		}
	}

	[Fact]
	public void a_level_start_draws_the_gun_sends_hints_spins_arrows_and_turns_health_bars_to_the_player()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			Transform sniper = play.find("sniper").transform;
			// The gun starts tilted 40° in x and is lowered to 0° within a second of the start.
			Assert.Equal(40f, sniper.localEulerAngles.x);
			play.run("click Canvas start_the_game");
			// Starting the game spawns two hints. They move beyond z 20, and all are gone within
			// four seconds.
			hint_mover[] hints = Object.FindObjectsOfType(typeof(hint_mover)) as hint_mover[];
			Assert.Equal(2, hints.Length);
			GameObject soldier = GameObject.FindGameObjectWithTag("enemy_soldier");
			Transform arrow = soldier.transform.Find("arrow_ptr");
			Transform bar = soldier.transform.Find("health_bar");
			float spin = arrow.eulerAngles.y;
			int frames = Time.frameCount;
			play.run("wait 1");
			// The arrow turns 5° per 60 frames: after 60 frames, it has gained 5°. Mathf.Repeat
			// wraps the sum into 0 to 360, as eulerAngles does.
			Assert.Equal(Mathf.Repeat(spin + 5f * (Time.frameCount - frames) / 60f, 360f), arrow.eulerAngles.y, 2);
			// A dot product above 0.99 means the health bar faces almost straight at the player.
			Assert.True(Vector3.Dot(bar.forward, (play.find("Player").transform.position - bar.position).normalized) > 0.99f);
			Assert.Equal(0f, sniper.localEulerAngles.x);
			Assert.All(hints, hint => Assert.True(hint.transform.position.z > 20f));
			play.run("wait 3");
			Assert.Empty(Object.FindObjectsOfType(typeof(hint_mover)));

			// A shot shows the fired bullet, which is hidden again 1.1 seconds later.
			play.run("hold fire_btn 0.1");
			Assert.True(shown(play, "fired_bullet"));
			play.run("wait 1.1");
			Assert.False(shown(play, "fired_bullet"));
		}
	}

	[Fact]
	public void kills_leave_sounding_spinning_effects_and_ragdolls_in_the_soldiers_colours_that_clear_away()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// A shot drops a shell, which plays a shell_drop sound and leaves dust within a
			// second. Shells are cleared away within three more seconds.
			string printed = play.run("click Canvas start_the_game", "wait 0.5", "hold fire_btn 0.1");
			Assert.Contains(Engine.all_objects(), go => go.name == "shell(Clone)");
			Assert.Contains("sound: shell_drop_", play.run("wait 1"));
			Assert.Contains(Engine.all_objects(), go => go.name == "dust(Clone)");
			play.run("wait 3");
			Assert.DoesNotContain(Engine.all_objects(), go => go.name == "shell(Clone)");

			printed = play.run("click Canvas air_strike_pressed", "wait 2.5");
			Assert.Contains("sound: bullet_hit_body_", printed);
			Assert.Contains("sound: explosion_", printed);
			// Explosions are spawned with a rotation about z.
			Assert.Contains(Engine.all_objects(), go => go.name == "explosion(Clone)" && go.transform.eulerAngles.z != 0f);
			GameObject[] soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");
			string[] skins = soldiers.Select(go => go.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture.name).OrderBy(name => name).ToArray();
			// Each soldier wears the change_textures entry picked by its enemy_damage.text_no.
			Assert.All(soldiers, go => Assert.Same(go.GetComponentInChildren<change_textures>().textures[go.GetComponent<enemy_damage>().text_no], go.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture));

			play.run("click Canvas air_strike_pressed", "wait 4");
			force_to_rigidbody[] ragdolls = Object.FindObjectsOfType(typeof(force_to_rigidbody)) as force_to_rigidbody[];
			// Both lists are sorted by name, so ragdolls and soldiers are compared regardless of
			// order. Each ragdoll must match a soldier's skin and start moving.
			Assert.Equal(skins, ragdolls.Select(r => r.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture.name).OrderBy(name => name));
			Assert.All(ragdolls, r => Assert.NotEqual(Vector3.zero, r.GetComponent<Rigidbody>().velocity));
			play.run("wait 3");
			// Ragdolls, blood and explosions are all removed within three seconds.
			Assert.Empty(Object.FindObjectsOfType(typeof(force_to_rigidbody)));
			Assert.DoesNotContain(Engine.all_objects(), go => go.name == "blood(Clone)" || go.name == "explosion(Clone)");

		}
	}

	[Fact]
	public void popups_pop_and_hide_and_the_bird_kill_scratches_and_fades_into_the_fail_panel()
	{
		// With only five coins, buying the second gun must fail and pop up not_enough_coins.
		using (Play play = new Play("total_coins=5"))
		{
			play.run("click main_menu language_selection_panel 0", "click main_menu play_btn_presssed", "click main_menu mission_btn_pressed 0", "click main_menu level_btn_pressed 1");
			play.run("click Weapon_Selection next_weapon_btn_click", "click Weapon_Selection buy_weapon gun_2_price");
			Transform popup = play.find("not_enough_coins").transform;
			// The popup grows from half to full scale in half a second and hides itself 1.1
			// seconds later.
			Assert.Equal(0.5f, popup.localScale.x);
			play.run("wait 0.5");
			Assert.Equal(1f, popup.localScale.x, 2);
			Assert.True(popup.gameObject.activeSelf);
			play.run("wait 1.1");
			Assert.False(popup.gameObject.activeSelf);

			play.run("click Weapon_Selection next_pressed", "click store_panel play_btn_pressed", "wait 3");
			play.run("click Canvas start_the_game", "click bird start_shooting");
			// until is used so that the fades are caught just after they start, while their alpha
			// is still rising.
			until(play, "bird_attack_fade");
			play.run("wait 0.05");
			Image red = play.get<Image>("bird_attack_fade");
			Assert.True(red.color.a < 0.9f);
			until(play, "scratch_panel");
			play.run("wait 0.05");
			Transform scratch = play.find("scratch").transform;
			Assert.True(play.get<Image>("scratch_fill").fillAmount < 1f);
			// While the scratch fills, the red fade has reached full alpha. The scratch then
			// completes and ends between 1.5× and 3× scale.
			Assert.Equal(1f, red.color.a, 2);
			play.run("wait 1");
			Assert.Equal(1f, play.get<Image>("scratch_fill").fillAmount);
			Assert.InRange(scratch.localScale.x, 1.5f, 3f);
			until(play, "level_fail_panel");
			play.run("wait 0.05");
			RawImage fail = play.get<RawImage>("fail_fade");
			// The fail panel's fade also starts partly transparent and reaches full alpha within a
			// second.
			Assert.True(fail.color.a < 0.9f);
			play.run("wait 1");
			Assert.Equal(1f, fail.color.a, 2);

			// a popup that follows its hit sound shows what comes after it once the sound is over
			GameObject stamp = new GameObject("stamp");
			stamp.AddComponent<AudioSource>();
			popup_scaling stamp_pop = stamp.AddComponent<popup_scaling>();
			stamp_pop.curve = Art.curve();
			stamp_pop.is_sound_depended = true;
			stamp_pop.hit_sound = Art.clip("stamp_hit", 0.5f);
			stamp_pop.sound_end_effect = LevelPrefabs.popup_effect;
			GameObject after_stamp = new GameObject("after_stamp");
			stamp_pop.next_obj = new GameObject[] { after_stamp };
			play.run("wait 1");
			Assert.True(after_stamp.activeSelf);
			// Exactly one popup_effect is spawned, so the end-of-sound effect fires once.
			Assert.Equal(1, Engine.all_objects().Count(go => go.name == "popup_effect(Clone)"));
		}
	}

	/// <summary>
	/// Polls in 0.01-second steps, up to 1000 times (about 10 seconds). If the object never shows,
	/// it returns quietly, and the caller's asserts report it.
	/// </summary>
	static void until(Play play, string name)
	{
		for (int i = 0; i < 1000 && !shown(play, name); i++)
		{
			play.run("wait 0.01");
		}
	}

	[Fact]
	public void the_developer_test_components_run_when_put_on_an_object()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game");
			GameObject bar = GameObject.FindGameObjectWithTag("enemy_soldier").transform.Find("health_bar").gameObject;
			GameObject dev = new GameObject("dev");
			// Each developer component is wired to its own throwaway object, or to the real health
			// bar of a live soldier.
			dev.AddComponent<tester>().health_bar_obj = bar;
			GameObject spinner = new GameObject("spinner");
			spinner.AddComponent<testing>();
			dev.AddComponent<tester1>().player1 = spinner;
			GameObject shaker = new GameObject("shaker");
			shaker.AddComponent<testing1>().can_vibrate = true;
			GameObject brick = new GameObject("brick");
			dev.AddComponent<testing_ins>().obj = brick;
			GameObject target = new GameObject("target");
			target.tag = "Enemy";
			target.AddComponent<test_enemy_script>();
			GameObject menu = new GameObject("weapon_menu");
			menu.SetActive(false);
			dev.AddComponent<test_weapon_selection>().weapon_sel_menu = menu;
			dev.AddComponent<UnityAdsButton>();
			dev.AddComponent<NewBehaviourScript>();

			string printed = play.run("wait 0.2");
			// Within 0.2 seconds, the weapon details are printed from PlayerPrefs and
			// game_data.Instance, and the spinner has turned.
			Assert.Contains("Weapon no = " + PlayerPrefs.GetInt("weapon_sel_1"), printed);
			Assert.Contains("clip size = " + game_data.Instance.ist_clip_size, printed);
			Assert.Contains("damage = " + game_data.Instance.ist_damage, printed);
			Assert.Contains("zoom = " + game_data.Instance.zoom, printed);
			Assert.NotEqual(0f, spinner.transform.eulerAngles.y);
			play.run("gui select_weapon_selection");
			Assert.True(menu.activeSelf);
			Assert.Contains("ad: unity video", play.run("gui Show Ad"));
			// The bounds start at 0, so they also cover the starting point. Over 0.6 seconds, the
			// shaker must reach both −3 and +3 in x.
			float left = 0f, right = 0f;
			for (int frame = 0; frame < 60; frame++)
			{
				play.run("wait 0.01");
				left = Mathf.Min(left, shaker.transform.position.x);
				right = Mathf.Max(right, shaker.transform.position.x);
			}
			Assert.Equal(-3f, left, 3);
			Assert.Equal(3f, right, 3);

			printed = play.run("wait 2");
			Assert.Contains("called 1", printed);
			// Two seconds in, the first call has set the bar to 0.7. Eight seconds later, two more
			// calls have emptied it.
			Assert.Equal(0.7f, bar.GetComponent<health_bar_controller>().fg_object.transform.localScale.x, 3);
			printed = play.run("wait 8");
			Assert.Contains("called 2", printed);
			Assert.Contains("called 3", printed);
			Assert.Equal(0f, bar.GetComponent<health_bar_controller>().fg_object.transform.localScale.x);
			// Three bricks are spawned one unit apart in y.
			Assert.Equal(new float[] { -1.39f, -0.39f, 0.61f }, Engine.all_objects().Where(go => go.name == "brick(Clone)").Select(go => go.transform.position.y).OrderBy(y => y).ToArray());
			Assert.Contains("I got damage", play.run("click Canvas air_strike_pressed", "wait 4"));
		}
	}
}
