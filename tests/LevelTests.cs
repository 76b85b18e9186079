/*
 * Runs whole levels through a scripted Play session and checks what the player sees and what the
 * game holds: panels, time scale, counts of live objects by name, text fields, camera yaw and
 * field of view, and stored preferences. Each test opens a Play with preference settings, starts a
 * level, clicks start, then drives input and time through run commands and asserts on the scene.
 * The static helpers count active objects, re-aim until the crosshair is red, fire until a vehicle
 * arrives, measure distance to named points, gather enemy shots over a span and read the camera's
 * yaw. They read scene-wide objects through Engine.all_objects, so their results depend on
 * whatever the current Play has spawned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Counts objects with exactly this name that are active in the hierarchy, so disabled copies
	/// are left out; callers pass names with the "(Clone)" suffix that Unity gives instantiated
	/// copies.
	/// </summary>
	static int count(string name)
	{
		return Engine.all_objects().Count(go => go.name == name && go.activeInHierarchy);
	}

	// Aims again until the crosshair turns red, as the look's sway can leave a far soldier just off it.
	static void aim(Play play, string target)
	{
		// The first pass aims unconditionally, and later passes run only while the crosshair is
		// not red, so there are at most four aims. Example: if the crosshair is red after the
		// second aim, i takes the values 0 and 1, then the check fails at i = 2.
		for (int i = 0; i < 4 && (i == 0 || !play.get<InGameGUI>("Canvas").red_cross_hair); i++)
		{
			play.run("aim " + target);
		}
	}

	// Shoots the soldiers down, one at a time, until the wave after them brings that vehicle.
	static GameObject shoot_until(Play play, string vehicle)
	{
		// Up to twelve rounds of aim, a 0.1 second press and a 1.6 second wait, ending early once
		// count finds an active copy of the vehicle; play.find is called with the name either way.
		for (int i = 0; i < 12 && count(vehicle) == 0; i++)
		{
			aim(play, "enemy_soldier");
			play.run("hold fire_btn 0.1", "wait 1.6");
		}
		return play.find(vehicle);
	}

	static float nearest(Vector3 position, string prefix)
	{
		// Smallest distance from the position to any object whose name starts with the prefix,
		// such as the numbered wand_, fire_ or humvee_end_pos_point_ points; unlike count, this
		// includes inactive objects. Min throws InvalidOperationException when no name matches.
		return Engine.all_objects().Where(go => go.name.StartsWith(prefix)).Min(go => Vector3.Distance(go.transform.position, position));
	}

	// The enemy shots seen in flight, and the explosions of rockets that hit, over that long.
	static HashSet<GameObject> shots(Play play, float seconds)
	{
		// A set, so an object seen on several samples counts once; anything created and destroyed
		// between two samples is never seen.
		HashSet<GameObject> seen = new HashSet<GameObject>();
		// One sample per quarter second: 70 seconds gives 280 samples and 52 seconds gives 208.
		for (float t = 0f; t < seconds; t += 0.25f)
		{
			play.run("wait 0.25");
			seen.UnionWith(Engine.all_objects().Where(go => go.name == "enemy_bullet(Clone)" || go.name == "rocket(Clone)" || go.name == "explosion(Clone)"));
		}
		return seen;
	}

	static float yaw(Play play)
	{
		// DeltaAngle maps Unity's 0 to 360 euler y into -180 to 180, so a camera turned 20 degrees
		// left reads -20 rather than 340.
		return Mathf.DeltaAngle(0f, play.find("main_camera").transform.eulerAngles.y);
	}

	[Fact]
	public void a_level_waits_on_its_start_panel_then_runs_and_lets_the_player_fire_a_moment_later()
	{
		// Before start the level sits with time scale 0 and the start panel up; clicking start
		// resumes time and shows the zoom panel and two hints, and can_fire turns true only after
		// a 0.3 second wait.
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			Assert.True(play.find("start_panel").activeInHierarchy);
			Assert.Equal("1", play.text("level_number"));
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(1, count("env_desert(Clone)"));
			Assert.Equal(2, count("soldier_shooter(Clone)"));
			Assert.False(play.find("zoom_panel").activeInHierarchy);

			play.run("click Canvas start_the_game");
			Assert.False(play.find("start_panel").activeInHierarchy);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(play.find("zoom_panel").activeInHierarchy);
			Assert.Equal(2, count("enemy_hint(Clone)"));
			Assert.False(play.get<InGameGUI>("Canvas").can_fire);
			play.run("wait 0.3");
			Assert.True(play.get<InGameGUI>("Canvas").can_fire);
		}
	}

	[Fact]
	public void clearing_the_field_brings_the_next_wave_of_soldiers_walking_in()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game", "wait 1");
			enemy_spawner spawner = play.get<enemy_spawner>("enemy_spawner");
			Assert.False(spawner.waves_completed);
			// The air strike clears the first wave. The run output is searched for a wave sound,
			// then the shooters must be gone, at least two walkers must be in, and the one found
			// must be nearer than z 85.
			string heard = play.run("click Canvas air_strike_pressed", "wait 6");
			Assert.Contains("sound: wave_", heard);
			Assert.Equal(0, count("soldier_shooter(Clone)"));
			Assert.True(count("soldier(Clone)") >= 2);
			Assert.True(play.find("soldier(Clone)").transform.position.z < 85f);
			Assert.True(spawner.waves_completed);
			Assert.True(GameManager.waves_completed);
		}
	}

	[Fact]
	public void the_zoom_buttons_step_the_view_narrower_and_wider_within_four_steps()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// Judging by the field of view they produce, 1220,740 is the zoom-in button and
			// 1220,640 the zoom-out button; one zoom-in from the start gives 40.
			play.run("click Canvas start_the_game", "touch 1220 740", "wait 0.1");
			Assert.Equal(40f, Camera.main.fieldOfView);
			// From 40, three zoom-ins go to 25, then 15, and the third stays at 15, so the narrow
			// end clamps.
			play.run("touch 1220 740", "touch 1220 740", "touch 1220 740", "wait 0.1");
			Assert.Equal(15f, Camera.main.fieldOfView);
			play.run("touch 1220 640", "wait 0.1");
			Assert.Equal(25f, Camera.main.fieldOfView);
			// From 25, three zoom-outs go to 40, then 60, and the third stays at 60; a zoom-in
			// then returns to 40, so the steps are 60, 40, 25 and 15.
			play.run("touch 1220 640", "touch 1220 640", "touch 1220 640", "wait 0.1");
			Assert.Equal(60f, Camera.main.fieldOfView);
			play.run("touch 1220 740", "wait 0.1");
			Assert.Equal(40f, Camera.main.fieldOfView);
		}
	}

	[Fact]
	public void with_no_strikes_or_kits_left_their_buttons_open_the_store()
	{
		// With zero strikes and kits stored, both buttons open the store instead of acting: time
		// stops, no jet spawns, back restores the in-game panel and time, and the stored counts
		// stay at zero.
		using (Play play = new Play("total_coins=5000", "air_strike_count=0", "medic_pack_count=0"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game", "click Canvas air_strike_pressed");
			Assert.True(play.find("store_panel").activeInHierarchy);
			Assert.False(play.find("ingame_panel").activeInHierarchy);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0, count("jet(Clone)"));
			play.run("click store_panel back_pressed");
			Assert.True(play.find("ingame_panel").activeInHierarchy);
			Assert.Equal(1f, Time.timeScale);
			play.run("click Canvas medi_kit_pressed");
			Assert.True(play.find("store_panel").activeInHierarchy);
			Assert.Equal(0, PlayerPrefs.GetInt("air_strike_count"));
			Assert.Equal(0, PlayerPrefs.GetInt("medic_pack_count"));
		}
	}

	[Fact]
	public void holding_fire_on_a_soldier_kills_it_and_the_keys_and_gui_button_fire_the_other_weapons()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game", "wait 0.5");
			// The soldier is found before aiming so that the same object's tag can be checked
			// after it dies.
			GameObject soldier = play.find("soldier_shooter(Clone)");
			aim(play, "soldier_shooter(Clone)");
			play.run("hold fire_btn 0.1");
			// After one 0.1 second press, clip_bullet_2 is still shown while clip_bullet_3 is
			// hidden, and the fired_bullet marker is on.
			Assert.True(play.find("clip_bullet_2").activeSelf);
			Assert.False(play.find("clip_bullet_3").activeSelf);
			Assert.True(play.find("fired_bullet").activeSelf);
			play.run("wait 1");
			Assert.Equal("dead_soldier", soldier.tag);
			Assert.Equal("1", play.text("kills"));

			// F spawns one missile. G switches to the rocket launcher, hides the sniper and sets
			// the change-weapon texture to the first entry of change_btn_texs, and a GUI fire then
			// plays the golden bullet sound.
			play.run("key F");
			Assert.Equal(1, count("missile(Clone)"));
			play.run("key G");
			Assert.True(play.find("rocket_launcher").activeSelf);
			Assert.False(play.find("sniper").activeSelf);
			Assert.Same(play.get<WeaponController>("weapon_controller").change_btn_texs[0], play.get<GUITexture>("change_weapon").texture);
			Assert.Contains("sound: golden_bullet_fire", play.run("aim soldier_shooter(Clone)", "gui Fire"));
			Assert.Equal(1, count("golden_bullet(Clone)"));
		}
	}

	[Fact]
	public void the_gui_fire_button_fires_a_plain_bullet_at_one_of_several_soldiers_and_its_shots_end_when_the_target_is_gone()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game", "wait 0.5");
			aim(play, "soldier_shooter(Clone)");
			// The first GUI fire gives one simple_bullet and no golden one; once its target is
			// destroyed, the bullet is gone within 0.5 seconds.
			play.run("gui Fire");
			Assert.Equal(1, count("simple_bullet(Clone)"));
			Assert.Equal(0, count("golden_bullet(Clone)"));
			Object.Destroy(play.find("soldier_shooter(Clone)"));
			play.run("wait 0.5");
			Assert.Equal(0, count("simple_bullet(Clone)"));

			// The second GUI fire, with no weapon change between, gives a golden_bullet instead;
			// it too is gone within a second of its target being destroyed, while time and the
			// zoom panel stay as they were.
			aim(play, "soldier_shooter(Clone)");
			play.run("gui Fire");
			Assert.Equal(1, count("golden_bullet(Clone)"));
			Object.Destroy(play.find("soldier_shooter(Clone)"));
			play.run("wait 1");
			Assert.Equal(0, count("golden_bullet(Clone)"));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(play.find("zoom_panel").activeInHierarchy);
		}
	}

	[Fact]
	public void the_clip_empties_after_its_shots_and_reloads_after_a_pause()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// drag 0 3000 turns the view well away from the soldiers, as the miss check below also
			// relies on. A 1.2 second hold empties the clip, and it stays empty for another 1.2
			// seconds; half a second after that, three icons are back but not the fourth.
			play.run("click Canvas start_the_game", "wait 0.5", "drag 0 3000", "hold fire_btn 1.2");
			Assert.False(play.find("clip_bullet_1").activeSelf);
			play.run("wait 1.2");
			Assert.False(play.find("clip_bullet_1").activeSelf);
			play.run("wait 0.5");
			Assert.True(play.find("clip_bullet_3").activeSelf);
			Assert.False(play.find("clip_bullet_4").activeSelf);
		}
	}

	[Fact]
	public void a_miss_alarms_no_one_but_the_first_hit_sets_the_rest_firing()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// Ten seconds after a miss the static Gun.flag_alarmed is still false and health is
			// untouched; after a hit the flag is set, and twenty seconds later enemy fire has
			// lowered health.
			play.run("click Canvas start_the_game", "wait 0.5", "drag 0 3000", "hold fire_btn 0.1", "wait 10");
			Assert.False(Gun.flag_alarmed);
			Assert.Equal("100", play.text("health"));
			aim(play, "soldier_shooter(Clone)");
			play.run("hold fire_btn 0.1", "wait 1");
			Assert.True(Gun.flag_alarmed);
			play.run("wait 20");
			Assert.NotEqual("100", play.text("health"));
		}
	}

	[Fact]
	public void firing_waits_a_moment_after_start_and_stops_while_paused()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// The first hold comes before start, while time is stopped, and the second comes
			// within the 0.3 second delay, so clip_bullet_3 is still shown and F makes no missile.
			play.run("hold fire_btn 0.1", "click Canvas start_the_game", "hold fire_btn 0.2", "key F");
			Assert.True(play.find("clip_bullet_3").activeSelf);
			Assert.Equal(0, count("missile(Clone)"));
			// After the delay has passed, pausing still blocks F.
			play.run("wait 0.2", "click Canvas paused_btn_pressed", "key F");
			Assert.Equal(0, count("missile(Clone)"));
			// After resuming, F gives one missile and a hold spends a round, hiding clip_bullet_3.
			play.run("click Canvas resume_pressed", "key F", "hold fire_btn 0.1");
			Assert.Equal(1, count("missile(Clone)"));
			Assert.False(play.find("clip_bullet_3").activeSelf);
		}
	}

	[Fact]
	public void the_camera_swings_toward_the_level_start_angle_then_drags_turn_it_at_the_set_sensitivity()
	{
		using (Play play = new Play("total_coins=5000", "first_time=1", "levels_unlocked=2"))
		{
			// The sensitivity is set through the settings menu before the level loads; the slider
			// value 0.25 is what the drag check below depends on.
			play.run("click main_menu setting_btn_pressed", "slide sensitivity_slider 0.25", "click main_menu back_of_setting_pressed");
			play.start_level(0, 2);
			// The level's start angle is read from the z of the environment's rot_x_limits.
			float start_yaw = play.get<array_start_pos>("env_village(Clone)").rot_x_limits.z;
			play.run("click Canvas start_the_game", "wait 1");
			// One second after start, the yaw must have covered at least 40 percent of the way to
			// the start angle (this bound assumes the angle is positive), with 0.5 degrees of
			// slack at either end.
			Assert.InRange(yaw(play), start_yaw * 0.4f - 0.5f, start_yaw + 0.5f);
			// 400 × 60 / 850 × 0.5 is about 14.1 degrees, inside the 13 to 15.5 range checked
			// next.
			play.run("drag 400 0", "wait 1");
			// 400 pixels at 60 / 850 degrees a pixel and the set sensitivity 0.5, give or take the look's sway
			Assert.InRange(yaw(play) - start_yaw, 13f, 15.5f);
		}
	}

	[Fact]
	public void drags_stop_at_the_level_limits_and_turn_back_at_once()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			// A 10000 pixel drag overshoots and clamps at 70; a precision of 0 compares rounded to
			// whole degrees.
			play.run("click Canvas start_the_game", "wait 1", "drag 10000 0");
			Assert.Equal(70f, yaw(play), 0);
			// Dragging back 400 pixels lands between 40 and 55, so the overshoot was not stored,
			// and an opposite long drag clamps at -70.
			play.run("drag -400 0");
			Assert.InRange(yaw(play), 40f, 55f);
			play.run("drag -20000 0");
			Assert.Equal(-70f, yaw(play), 0);
		}
	}

	[Fact]
	public void soldiers_land_walk_to_free_points_and_when_alarmed_run_to_cover_and_fire()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=2"))
		{
			play.start_level(0, 2);
			play.run("click Canvas start_the_game", "wait 10");
			Transform paratrooper = play.find("paratrooper(Clone)").transform;
			// After ten seconds the paratrooper is below y 0 with its parachute hidden. A dot
			// above 0.95 means it faces the camera within about 18 degrees.
			Assert.True(paratrooper.position.y < 0f);
			Assert.False(play.find("parachute").activeInHierarchy);
			Assert.True(Vector3.Dot(paratrooper.forward, (Camera.main.transform.position - paratrooper.position).normalized) > 0.95f);
			Transform walker = play.find("soldier_walker(Clone)").transform;
			// The walker stands within 0.5 of some wand_ point.
			Assert.True(nearest(walker.position, "wand_") < 0.5f);

			aim(play, "soldier_shooter(Clone)");
			play.run("hold fire_btn 0.1", "wait 30");
			// Thirty seconds after the alarm the walker is within 0.5 of a fire_ point. Forcing
			// its animator into shooting_state adds exactly one enemy_bullet.
			Assert.True(nearest(walker.position, "fire_") < 0.5f);
			int before = count("enemy_bullet(Clone)");
			play.run("anim soldier_walker(Clone) shooting_state");
			Assert.Equal(before + 1, count("enemy_bullet(Clone)"));
			Assert.NotEqual("100", play.text("health"));
		}
	}

	[Fact]
	public void a_dead_walker_frees_its_point_a_walker_hit_while_it_reacts_attacks_and_soldiers_keep_their_own_point_when_every_other_is_taken()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=3"))
		{
			play.start_level(0, 3);
			play.run("click Canvas start_the_game", "wait 1");
			// An array is a reference, so later counts read the distributor's live locks, and
			// writing into it changes the distributor.
			bool[] wander_locks = play.get<position_distributor>("dest_wand").pos_free_lock_wand;
			int held = wander_locks.Count(locked => locked);
			// Killing one walker by air strike must release exactly one lock.
			play.find("soldier_walker(Clone)").SendMessage("die_with_air_strike");
			play.run("wait 0.1");
			Assert.Equal(held - 1, wander_locks.Count(locked => locked));

			GameObject walker = play.find("soldier_walker(Clone)");
			// The walker starts shooting and takes 10 damage while reacting; after the hit and
			// running states, movement is off and attacking is on.
			walker.SendMessage("start_shooting");
			walker.SendMessage("damage_is", 10f);
			play.run("anim soldier_walker(Clone) hit_state", "anim soldier_walker(Clone) running_state");
			Assert.False(walker.GetComponent<enemy_movement2>().enabled);
			Assert.True(walker.GetComponent<enemy_attacking_1>().enabled);

			// The snapshot finds the one lock taken by the new soldier; Single throws if none or
			// more than one changed.
			bool[] before = (bool[])wander_locks.Clone();
			enemy_movement1 soldier = Object.Instantiate(LevelPrefabs.soldier, new Vector3(0f, 0f, 50f), Quaternion.identity).GetComponent<enemy_movement1>();
			play.run("wait 0.1");
			int own = Enumerable.Range(0, before.Length).Single(i => wander_locks[i] && !before[i]);
			// With every lock set, no point is free; the request with the soldier's own index goes
			// through Play.returns, and that lock must still be set afterwards.
			for (int i = 0; i < wander_locks.Length; i++)
			{
				wander_locks[i] = true;
			}
			Play.returns(() => play.get<position_distributor>("dest_wand").get_random_position(soldier, own));
			Assert.True(wander_locks[own]);

			// A dest_positions with only the fire_0 point. The call with -1 is made directly, and
			// the call with 0, the only point's index, goes through Play.returns.
			dest_positions one_point = new GameObject("one_point").AddComponent<dest_positions>();
			one_point.dest_pos = new Transform[] { play.find("fire_0").transform };
			play.run("wait 0.1");
			one_point.get_random_position_for_firing(soldier, -1);
			Play.returns(() => one_point.get_random_position_for_firing(soldier, 0));
		}
	}

	[Fact]
	public void a_soldier_passing_the_origin_before_any_alarm_goes_on_and_one_at_a_pillar_fires_from_it_each_time_it_comes()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game");
			// A soldier placed at the origin before any alarm; the wait lets it run a few frames.
			Object.Instantiate(LevelPrefabs.soldier, Vector3.zero, Quaternion.identity);
			play.run("wait 0.2");

			// it comes to the pillar from the side away from the point beside it, where it runs to fire
			GameObject soldier = Object.Instantiate(LevelPrefabs.soldier, new Vector3(10f, 0f, 40f), Quaternion.identity);
			soldier.name = "pillar_soldier";
			// Point 5 of dest_pos is the pillar, and the same index is passed with it.
			Transform pillar = play.get<dest_positions>("dest_pos").dest_pos[5];
			Animator animator = soldier.GetComponent<Animator>();
			play.run("wait 0.1");
			soldier.SendMessage("start_shooting");
			// Two visits, so start_fire_for_pillar must be set again on the second arrival after
			// the first firing cleared it.
			for (int visit = 0; visit < 2; visit++)
			{
				soldier.GetComponent<enemy_movement1>().set_next_firing_pos_for_firing(pillar, 5);
				// Five seconds to reach the pillar, the idle_for_pillar state, then two seconds
				// before the fire flag is checked.
				play.run("wait 5", "anim pillar_soldier idle_for_pillar", "wait 2");
				Assert.True(animator.GetBool("start_fire_for_pillar"));
				play.run("anim pillar_soldier firing_stand_tag", "wait 0.1", "anim pillar_soldier fire", "wait 0.5");
				Assert.False(animator.GetBool("start_fire_for_pillar"));
			}
		}
	}

	[Fact]
	public void a_humvee_and_a_helicopter_come_after_the_wave_take_their_points_and_fire()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=3"))
		{
			play.start_level(0, 2);
			play.run("click Canvas start_the_game");
			GameObject humvee = shoot_until(play, "humvee(Clone)");
			// 280 samples first, then at most six more 52 second spans, stopping once a rocket has
			// been seen.
			HashSet<GameObject> fired = shots(play, 70f);
			// after each 50 bullets, or each rocket, the humvee's weapon picks its next shot at random
			for (int i = 0; i < 6 && !fired.Any(go => go.name == "rocket(Clone)"); i++)
			{
				fired.UnionWith(shots(play, 52f));
			}
			// The humvee must end within 15 of a humvee_end_pos_point_, having fired at least 20
			// bullets and one rocket, and some explosion must have been seen.
			Assert.True(nearest(humvee.transform.position, "humvee_end_pos_point_") <= 15f);
			Assert.True(fired.Count(go => go.name == "enemy_bullet(Clone)") >= 20);
			Assert.True(fired.Count(go => go.name == "rocket(Clone)") >= 1);
			Assert.Contains(fired, go => go.name == "explosion(Clone)");

			play.relaunch();
			play.start_level(0, 3);
			play.run("click Canvas start_the_game");
			Transform heli = shoot_until(play, "heli(Clone)").transform;
			fired = shots(play, 30f);
			// The helicopter must be within 20 of a heli_dest_pos_point_ and face the Player
			// within about 18 degrees.
			Assert.True(nearest(heli.position, "heli_dest_pos_point_") < 20f);
			Assert.True(Vector3.Dot(heli.forward, (play.find("Player").transform.position - heli.position).normalized) > 0.95f);
			Assert.True(fired.Count(go => go.name == "enemy_bullet(Clone)") >= 5);
		}
	}

	[Fact]
	public void enemy_fire_wears_the_armour_then_the_health_until_the_player_dies()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=13", "armour_selected=1", "armour_equipped=1"))
		{
			play.start_level(0, 13);
			play.run("click Canvas start_the_game");
			// The equipped armour shows 120 beside a health of 100, and starting the level has set
			// armour_selected to -1.
			Assert.Equal("120", play.text("armour"));
			Assert.True(play.find("armour_label").activeInHierarchy);
			Assert.Equal("100", play.text("health"));
			Assert.Equal(-1, PlayerPrefs.GetInt("armour_selected"));
			aim(play, "soldier_shooter(Clone)");
			play.run("hold fire_btn 0.1", "wait 30");
			// After thirty seconds of fire the armour is worn but the health is still 100, so hits
			// reach the armour first.
			Assert.True(play.find("armour_label").activeInHierarchy);
			Assert.NotEqual("120", play.text("armour"));
			Assert.Equal("100", play.text("health"));
			// Waits in 5 second steps, at most 300 seconds, until the fail panel shows.
			for (int i = 0; i < 60 && !play.find("level_fail_panel").activeInHierarchy; i++)
			{
				play.run("wait 5");
			}
			Assert.False(play.find("armour_label").activeInHierarchy);
			Assert.Equal("0", play.text("health"));
			Assert.True(play.find("level_fail_panel").activeInHierarchy);
		}
	}

	[Fact]
	public void a_lethal_hit_ends_the_level_without_a_damage_texture()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game");
			GameObject player = play.find("Player");
			// With damage_shower_texture cleared, a lethal 100 damage hit must still bring health
			// to 0 and show the fail panel.
			player.GetComponent<player_damage_controller>().damage_shower_texture = null;
			player.SendMessage("make_damage", 100f);
			play.run("wait 3");
			Assert.Equal("0", play.text("health"));
			Assert.True(play.find("level_fail_panel").activeInHierarchy);
		}
	}

	[Fact]
	public void an_air_strike_kills_every_soldier_wrecks_the_vehicles_and_uses_one_strike()
	{
		using (Play play = new Play("total_coins=5000", "levels_unlocked=2"))
		{
			play.start_level(0, 2);
			play.run("click Canvas start_the_game");
			shoot_until(play, "humvee(Clone)");
			string heard = play.run("click Canvas air_strike_pressed", "wait 5");
			Assert.Contains("sound: jet_fly_by", heard);
			// FindGameObjectWithTag returns null when no active object has the tag, so no
			// enemy_soldier remains.
			Assert.Null(GameObject.FindGameObjectWithTag("enemy_soldier"));
			Assert.Equal(0, count("humvee(Clone)"));
			Assert.Equal(1, count("destroyed_car(Clone)"));
			// One strike used leaves 1, both on the label and in PlayerPrefs.
			Assert.Equal("1", play.text("air_strikes"));
			Assert.Equal(1, PlayerPrefs.GetInt("air_strike_count"));
		}
	}

	[Fact]
	public void a_medic_kit_restores_full_health_and_uses_one_kit()
	{
		using (Play play = new Play("total_coins=5000"))
		{
			play.start_level(0, 1);
			play.run("click Canvas start_the_game", "wait 0.5");
			aim(play, "soldier_shooter(Clone)");
			play.run("hold fire_btn 0.1", "wait 30");
			Assert.NotEqual("100", play.text("health"));
			// The kit restores health to 100 and leaves one kit, shown and stored.
			play.run("click Canvas medi_kit_pressed");
			Assert.Equal("100", play.text("health"));
			Assert.Equal("1", play.text("medic_kits"));
			Assert.Equal(1, PlayerPrefs.GetInt("medic_pack_count"));
		}
	}
}
