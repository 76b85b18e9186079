// The level's prefabs (what the level's scripts instantiate) and its environments, made as assets with the game's components.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class LevelPrefabs
{
	public static GameObject soldier;          // enemy_spawner.enemy_soldier_prefab (enemy_movement1 + enemy_damage kind)
	public static GameObject soldier_walker;   // game_starter.prefabs_enemy_objs[2] (enemy_movement2 + enemy_attacking_1 + enemy_damage kind)
	public static GameObject soldier_shooter;  // game_starter.prefabs_enemy_objs[0] (enemy_controller kind, gets my_spawn_id)
	public static GameObject paratrooper;      // game_starter.prefabs_enemy_objs[1] (enemy_controller, is_paratrooper)
	public static GameObject[] enemy_types;    // game_starter.prefabs_enemy_objs = { soldier_shooter, paratrooper, soldier_walker }
	public static GameObject humvee;           // enemy_spawner.humvee_prefab
	public static GameObject heli;             // enemy_spawner.heli_prefab
	public static GameObject player_bullet;    // Gun.bullet (player_bullet_mover)
	public static GameObject enemy_bullet;     // enemy_controller/enemy_attacking_1/enemy_weapon_controller.bullet_prefab
	public static GameObject rocket;           // enemy_weapon_controller.rocket_prefab (enemy_bullet_mover is_rocket + Damage)
	public static GameObject missile;          // WeaponLauncher.missile (Rigidbody + Damage, tag Bullet)
	public static GameObject golden_bullet;    // dummy_graphics.golden_bullet (golden_effect_controller + its camera with goBack_to_player)
	public static GameObject simple_bullet;    // dummy_graphics.simple_bullet (simple_bullet_mover)
	public static GameObject jet;              // store_item_controller.jet (air_strike_movement)
	public static GameObject hint;             // tut_manager.enemy_hint_obj (hint_mover)
	public static GameObject blood;            // enemy_damage/enemy_controller.blood_prefab (AS_SoundOnHit, destroy_after)
	public static GameObject ragdoll;          // enemy_damage.dead_rag_doll (texture_no, change_textures, force_to_rigidbody)
	public static GameObject player_ragdoll;   // player_damage_controller.ragdol_player
	public static GameObject explosion;        // explosion_prefeb, barrel_explosion, air_strike_explosion, Damage.explosion, on_barrel_explode.destroy_prefab
	public static GameObject destroyed_car;    // humvee_controller.destroyed_car
	public static GameObject dust;             // ShellDrop.ParticleHit
	public static GameObject shell;            // Gun.shell, a casing (ShellDrop)
	public static GameObject popup_effect;     // popup_scaling.sound_end_effect
	public static GameObject[] envs;           // the distinct environments (root tagged env: array_start_pos, env_start_meta, env_component_toner, and the tagged position holders)
	public static GameObject[] env_for_level;  // game_starter.env_array, length 91 (index = level number; level L uses envs[(L - 1) % envs.Length]); env_array_pos is the scene's

	// bullets, casings and effects sit on layer 8, which the gun's raycasts skip
	const int no_aim_layer = 8;

	/// <summary>
	/// Order matters: explosion, blood, dust and ragdoll are made first because the shell, rocket,
	/// missile and soldier builders read these fields; enemy_bullet and rocket come before the
	/// humvee and heli, whose vehicle_weapon reads them.
	/// </summary>
	public static void make()
	{
		// One texture array is shared by the live soldiers and the dead ragdoll, so both draw from
		// the same three skins.
		Texture[] soldier_textures = new Texture[] { Art.texture("soldier_desert"), Art.texture("soldier_woods"), Art.texture("soldier_urban") };

		// effects
		explosion = effect("explosion", 3, "explosion_1", "explosion_2");
		blood = effect("blood", 1, "bullet_hit_body_1", "bullet_hit_body_2");
		popup_effect = effect("popup_effect", 1);
		dust = effect("dust", 1);
		destroyed_car = new GameObject("destroyed_car");
		// The wreck's renderer sits on a child; the root holds nothing else.
		Art.add<MeshRenderer>(destroyed_car, "wreck").material = Art.material("humvee_burnt");
		Engine.make_asset(destroyed_car);

		shell = new GameObject("shell");
		shell.layer = no_aim_layer;
		shell.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.1f);
		shell.AddComponent<Rigidbody>();
		ShellDrop shell_drop = shell.AddComponent<ShellDrop>();
		// The casing's hit effect is the dust prefab made above, so dust must exist before this
		// line.
		shell_drop.ParticleHit = dust;
		shell_drop.Sounds = new AudioClip[] { Art.clip("shell_drop_1", 0.3f), Art.clip("shell_drop_2", 0.3f) };
		shell.AddComponent<destroy_after>().destroy_time = 3;
		Engine.make_asset(shell);

		// bullets
		player_bullet = new GameObject("player_bullet");
		player_bullet.layer = no_aim_layer;
		player_bullet.AddComponent<player_bullet_mover>();
		Art.add<MeshRenderer>(player_bullet, "trail").material = Art.material("bullet_trail");
		Engine.make_asset(player_bullet);

		simple_bullet = new GameObject("simple_bullet");
		simple_bullet.layer = no_aim_layer;
		simple_bullet.AddComponent<simple_bullet_mover>();
		Engine.make_asset(simple_bullet);

		// projectile gives a kinematic trigger sphere; the mover is added afterwards.
		enemy_bullet = projectile("enemy_bullet", 0.3f);
		enemy_bullet.AddComponent<enemy_bullet_mover>();
		Engine.make_asset(enemy_bullet);

		rocket = projectile("rocket", 0.5f);
		// The rocket carries a damage of 10 on both its mover and its Damage component, with the
		// shared explosion.
		enemy_bullet_mover rocket_mover = rocket.AddComponent<enemy_bullet_mover>();
		rocket_mover.is_rocket = true;
		rocket_mover.damage = 10;
		Damage rocket_damage = rocket.AddComponent<Damage>();
		rocket_damage.Damage = 10;
		rocket_damage.explosion = explosion;
		Engine.make_asset(rocket);

		// the WeaponLauncher's missile: 80 takes most of a soldier's health and stays under the
		// 80+ that makes enemy_controller blast the soldiers around it
		missile = projectile("missile", 0.5f);
		missile.tag = "Bullet";
		// Unlike the enemy shots, the missile's body is driven by physics, still without gravity,
		// since projectile turned gravity off.
		missile.GetComponent<Rigidbody>().isKinematic = false;
		Damage missile_damage = missile.AddComponent<Damage>();
		missile_damage.Damage = 80;
		missile_damage.explosion = explosion;
		// A missile that never hits is removed after 5 s.
		missile.AddComponent<destroy_after>().destroy_time = 5;
		Engine.make_asset(missile);

		golden_bullet = make_golden_bullet();

		// ragdolls
		ragdoll = new GameObject("dead_rag_doll");
		ragdoll.layer = no_aim_layer;
		Rigidbody ragdoll_body = ragdoll.AddComponent<Rigidbody>();
		// The ragdoll's body floats; force_to_rigidbody works on this body.
		ragdoll_body.useGravity = false;
		ragdoll.AddComponent<force_to_rigidbody>();
		change_textures ragdoll_textures = Art.add<change_textures>(ragdoll, "body");
		ragdoll_textures.not_random = true;
		ragdoll_textures.textures = soldier_textures;
		ragdoll_textures.gameObject.AddComponent<SkinnedMeshRenderer>().material = Art.material("soldier");
		// texture_no on the root points at the body child, where change_textures and the renderer
		// sit.
		ragdoll.AddComponent<texture_no>().obj = ragdoll_textures.gameObject;
		ragdoll.AddComponent<destroy_after>().destroy_time = 4;
		Engine.make_asset(ragdoll);

		player_ragdoll = new GameObject("player_ragdoll");
		player_ragdoll.layer = no_aim_layer;
		Art.add<SkinnedMeshRenderer>(player_ragdoll, "body").material = Art.material("player");
		// The player ragdoll has a single 1.2 s clip named "fall", started here.
		animation(player_ragdoll, new string[] { "fall" }, 1.2f).Play("fall");
		Engine.make_asset(player_ragdoll);

		hint = new GameObject("enemy_hint");
		hint.layer = no_aim_layer;
		hint.AddComponent<hint_mover>();
		Art.add<MeshRenderer>(hint, "arrow").material = Art.material("hint_arrow");
		Engine.make_asset(hint);

		jet = new GameObject("jet");
		jet.layer = no_aim_layer;
		jet.AddComponent<AudioSource>().clip = Art.clip("jet_fly_by", 3f);
		jet.AddComponent<air_strike_movement>();
		Art.add<MeshRenderer>(jet, "body").material = Art.material("jet");
		Engine.make_asset(jet);

		// enemies
		soldier = make_soldier("soldier", soldier_textures);
		// The movement script takes the Animator that make_soldier stored in enemy_damage, so it
		// must be added after make_soldier.
		soldier.AddComponent<enemy_movement1>().anim = soldier.GetComponent<enemy_damage>().animator;
		Engine.make_asset(soldier);

		soldier_walker = make_soldier("soldier_walker", soldier_textures);
		enemy_damage walker_damage = soldier_walker.GetComponent<enemy_damage>();
		soldier_walker.AddComponent<enemy_movement2>().anim_controller = walker_damage.animator;
		enemy_attacking_1 attacking = soldier_walker.AddComponent<enemy_attacking_1>();
		attacking.animtor_obj = walker_damage.animator.gameObject;
		attacking.anim_controller = walker_damage.animator;
		attacking.bullet_prefab = enemy_bullet;
		attacking.bullet_fire_pos = point(soldier_walker, "bullet_fire_pos", 0.3f, 1.4f, 0.8f);
		// The attack script starts disabled.
		attacking.enabled = false;
		Engine.make_asset(soldier_walker);

		soldier_shooter = make_shooter("soldier_shooter", false);
		paratrooper = make_shooter("paratrooper", true);
		// The positions here are the indices that make_env's level_elements use: 0 shooter, 1
		// paratrooper, 2 walker, so {0, 2, 1} means shooter, walker, paratrooper.
		enemy_types = new GameObject[] { soldier_shooter, paratrooper, soldier_walker };

		humvee = new GameObject("humvee");
		humvee.tag = "Enemy";
		// The humvee moves at 8, against 3.5 for a soldier.
		humvee.AddComponent<NavMeshAgent>().speed = 8f;
		humvee_controller humvee_script = humvee.AddComponent<humvee_controller>();
		humvee_script.destroyed_car = destroyed_car;
		humvee_script.air_strike_explosion = explosion;
		// The humvee's gun sits 2.2 up, fires rockets too, at rate 1; the heli's sits below and
		// ahead of the body, with no rockets, at rate 0.8.
		humvee_script.weapon = vehicle_weapon(humvee, new Vector3(0f, 2.2f, 0f), true, 1f);
		// the collider is on an untagged child: a gun bullet sends damage_is to Enemy-tagged objects and a humvee takes only damage(int)
		vehicle_body(humvee, new Vector3(2.5f, 2f, 5f), "humvee");
		audio_loop(humvee, "humvee_engine");
		Engine.make_asset(humvee);

		heli = new GameObject("heli");
		heli.tag = "Enemy";
		heli_controller heli_script = heli.AddComponent<heli_controller>();
		heli_script.air_strike_explosion = explosion;
		heli_script.weapon = vehicle_weapon(heli, new Vector3(0f, -0.8f, 2f), false, 0.8f);
		vehicle_body(heli, new Vector3(3f, 3f, 10f), "heli");
		// A rotate child 1.8 up spins at speed 20 as the rotor.
		rotate rotor = Art.add<rotate>(heli, "rotor");
		rotor.transform.localPosition = new Vector3(0f, 1.8f, 0f);
		rotor.speed = 20;
		audio_loop(heli, "heli_rotor");
		Engine.make_asset(heli);

		// environments: level_elements index game_starter.prefabs_enemy_objs
		envs = new GameObject[] {
			make_env("env_desert", new int[] { 0, 0 }, "sky_day", new Color(0.9f, 0.8f, 0.6f), false, 0f),
			make_env("env_village", new int[] { 0, 2, 1 }, "sky_dusk", new Color(0.8f, 0.6f, 0.5f), false, 25f),
			make_env("env_snow", new int[] { 0, 2, 2, 1 }, "sky_snow", new Color(0.8f, 0.85f, 0.95f), true, 0f)
		};
		// Worked mapping: level 1 → envs[0], 2 → envs[1], 3 → envs[2], 4 → envs[0] again; index 0
		// also gets envs[0], so all 91 slots are filled.
		env_for_level = new GameObject[91];
		env_for_level[0] = envs[0];
		for (int level = 1; level < env_for_level.Length; level++)
		{
			env_for_level[level] = envs[(level - 1) % envs.Length];
		}
	}

	static GameObject make_golden_bullet()
	{
		GameObject bullet = new GameObject("golden_bullet");
		bullet.layer = no_aim_layer;
		Art.add<MeshRenderer>(bullet, "model").material = Art.material("golden_bullet");

		GameObject cam = Art.child(bullet, "golden_cam");
		// The camera rides 1.5 behind, 0.2 above and 0.3 to the side of the bullet.
		cam.transform.localPosition = new Vector3(0.3f, 0.2f, -1.5f);
		cam.AddComponent<Camera>();
		// The camera gets one 2.9 s clip named "cam_anim1".
		animation(cam, new string[] { "cam_anim1" }, 2.9f);
		cam.AddComponent<goBack_to_player>();
		golden_effect_controller effect_script = bullet.AddComponent<golden_effect_controller>();
		effect_script.cam_object = cam;

		golden_bullet_sounds sounds = bullet.AddComponent<golden_bullet_sounds>();
		sounds.audio_player = Art.add<AudioSource>(bullet, "golden_bullet_audio");
		sounds.bullet_fire_sound = Art.clip("golden_bullet_fire", 1f);
		sounds.bullet_moving_sound = Art.clip("golden_bullet_moving", 2f);
		sounds.bullet_hit_sound = Art.clip("golden_bullet_hit", 1f);

		MeshRenderer trail = Art.add<MeshRenderer>(bullet, "trail");
		trail.material = Art.material("golden_trail");
		// The golden trail's tint starts with alpha 0; fade_in_out is given this renderer.
		trail.material.SetColor("_TintColor", new Color(1f, 0.85f, 0.3f, 0f));
		bullet.AddComponent<fade_in_out>().render_to_fade = trail;

		golden_bullet_starter starter = bullet.AddComponent<golden_bullet_starter>();
		starter.barrel_obj = Art.child(bullet, "barrel");
		Art.add<MeshRenderer>(starter.barrel_obj, "barrel_model").material = Art.material("sniper_barrel");
		// start and end lie one unit apart along the bullet's local z.
		starter.start = point(bullet, "start", 0f, 0f, 0f);
		starter.end = point(bullet, "end", 0f, 0f, 1f);
		starter.muzzle = Art.child(bullet, "muzzle");
		starter.muzzle.AddComponent<FPSRandomRotateAngle>();
		// The muzzle starts inactive.
		starter.muzzle.SetActive(false);
		return Engine.make_asset(bullet);
	}

	// the enemy_damage kind: movement scripts are added by the caller
	static GameObject make_soldier(string name, Texture[] textures)
	{
		GameObject go = new GameObject(name);
		go.tag = "enemy_soldier";
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(0.9f, 2f, 0.9f);
		// A 2-high box centred 0.6 up spans y −0.4 to 1.6 around the root.
		box.center = new Vector3(0f, 0.6f, 0f);
		go.AddComponent<NavMeshAgent>().speed = 3.5f;
		go.AddComponent<enemy_properties>();

		// the Animator is on the root, where the host's anim command looks for it
		Animator animator = go.AddComponent<Animator>();
		change_textures skin = Art.add<change_textures>(go, "body");
		skin.textures = textures;
		skin.gameObject.AddComponent<SkinnedMeshRenderer>().material = Art.material("soldier");

		// The death effects (blood, ragdoll, explosions) and the health bar all come from fields
		// set earlier in make().
		enemy_damage damage = go.AddComponent<enemy_damage>();
		damage.animator = animator;
		damage.blood_prefab = blood;
		damage.dead_rag_doll = ragdoll;
		damage.explosion_prefeb = explosion;
		damage.barrel_explosion = explosion;
		damage.health_dis_contrl = health_bar(go);
		return go;
	}

	// the enemy_controller kind (Animation clips by name, fires each time its shooting clip ends)
	static GameObject make_shooter(string name, bool is_paratrooper)
	{
		GameObject go = new GameObject(name);
		go.tag = "enemy_soldier";
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(0.9f, 2f, 0.9f);
		box.center = new Vector3(0f, 0.6f, 0f);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;

		GameObject model = Art.child(go, "model");
		Art.add<SkinnedMeshRenderer>(model, "body").material = Art.material("soldier");
		// The same name array feeds the Animation clips and enemy_controller.animations, so every
		// name the controller holds exists as a clip.
		string[] clips = new string[] { "walk", "run", "crouch", "hit", "death", "shoot", "death_blast", "idle" };
		Animation anim = animation(model, clips, 1f);
		// These override the 1 s default: idle runs 2 s and death 1.5 s.
		anim["idle"].clip.length = 2f;
		anim["death"].clip.length = 1.5f;

		enemy_controller script = go.AddComponent<enemy_controller>();
		script.animations = clips;
		script.anim = anim;
		script.bullet_prefab = enemy_bullet;
		script.bullet_fire_pos = point(go, "bullet_fire_pos", 0.3f, 1.4f, 0.8f);
		script.blood_prefab = blood;
		script.blood_ins_pos = point(go, "blood_ins_pos", 0f, 1.4f, 0f);
		script.air_strike_explosion = explosion;
		script.health_dis_contrl = health_bar(go);
		script.arrow_ptr = Art.child(go, "arrow_ptr");
		// The arrow pointer sits 3 above the root, spins at speed 5 and starts hidden.
		script.arrow_ptr.transform.localPosition = new Vector3(0f, 3f, 0f);
		script.arrow_ptr.AddComponent<rotate>().speed = 5;
		script.arrow_ptr.SetActive(false);
		script.is_paratrooper = is_paratrooper;
		// Only the paratrooper gets a parachute child with a canopy, 3.5 up.
		if (is_paratrooper)
		{
			script.parachute_obj = Art.child(go, "parachute");
			script.parachute_obj.transform.localPosition = new Vector3(0f, 3.5f, 0f);
			Art.add<MeshRenderer>(script.parachute_obj, "canopy").material = Art.material("parachute");
		}
		return Engine.make_asset(go);
	}

	// world-space bar above a soldier: health_bar_controller on an Image, its foreground scaled
	static GameObject health_bar(GameObject soldier_go)
	{
		GameObject bar = Art.child(soldier_go, "health_bar");
		// The bar sits at 2.3, above the top of the soldier's box at 1.6.
		bar.transform.localPosition = new Vector3(0f, 2.3f, 0f);
		bar.AddComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 1f);
		bar.AddComponent<look_at_player>();
		Image fg = Art.add<Image>(bar, "fg");
		fg.color = new Color(0.9f, 0.1f, 0.1f, 1f);
		// fg_object is the red foreground child; the dark Image on the bar itself is the
		// background.
		bar.AddComponent<health_bar_controller>().fg_object = fg.gameObject;
		return bar;
	}

	static GameObject vehicle_weapon(GameObject vehicle, Vector3 local_pos, bool has_rocket, float fire_rate)
	{
		GameObject weapon = Art.child(vehicle, "weapon");
		weapon.transform.localPosition = local_pos;
		enemy_weapon_controller script = weapon.AddComponent<enemy_weapon_controller>();
		script.fire_rate = fire_rate;
		script.min_distance = 0f;  // fires only once start_firing is sent, when the vehicle is in place
		script.has_rocket = has_rocket;
		script.bullet_prefab = enemy_bullet;
		script.rocket_prefab = rocket;
		// Shots leave 1.5 ahead of the weapon's origin.
		script.bullet_pos = point(weapon, "bullet_pos", 0f, 0f, 1.5f);
		return weapon;
	}

	static void vehicle_body(GameObject vehicle, Vector3 size, string material)
	{
		GameObject body = Art.child(vehicle, "body");
		BoxCollider box = body.AddComponent<BoxCollider>();
		box.size = size;
		// Centring at half the height puts the box's bottom at the vehicle's origin: the humvee's
		// 2-high box spans y 0 to 2.
		box.center = new Vector3(0f, size.y * 0.5f, 0f);
		body.AddComponent<MeshRenderer>().material = Art.material(material);
	}

	static void audio_loop(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// Each vehicle loops its own 2 s engine or rotor clip.
		source.clip = Art.clip(clip, 2f);
		source.loop = true;
	}

	// a trigger sphere on a kinematic body, so it meets the Player's collider
	static GameObject projectile(string name, float radius)
	{
		GameObject go = new GameObject(name);
		go.layer = no_aim_layer;
		SphereCollider sphere = go.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = radius;
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		// The projectile's model material is named after the projectile.
		Art.add<MeshRenderer>(go, "model").material = Art.material(name);
		return go;
	}

	// a short-lived effect that plays one of its hit sounds (AS_SoundOnHit) and removes itself
	static GameObject effect(string name, int seconds, params string[] sounds)
	{
		GameObject go = new GameObject(name);
		go.layer = no_aim_layer;
		// With no sound names, no clips array and no AS_SoundOnHit are made.
		if (sounds.Length > 0)
		{
			AudioClip[] clips = new AudioClip[sounds.Length];
			for (int i = 0; i < sounds.Length; i++)
			{
				clips[i] = Art.clip(sounds[i], 1f);
			}
			go.AddComponent<AS_SoundOnHit>().Sounds = clips;
		}
		go.AddComponent<FPSRandomRotateAngle>();
		go.AddComponent<destroy_after>().destroy_time = seconds;
		return Engine.make_asset(go);
	}

	static Animation animation(GameObject go, string[] names, float length)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string clip_name in names)
		{
			// Each clip is added under its own name, so lookups like anim["idle"] find it; all
			// start with the same length.
			AnimationClip clip = new AnimationClip();
			clip.name = clip_name;
			clip.length = length;
			anim.AddClip(clip, clip_name);
		}
		return anim;
	}

	static Transform point(GameObject parent, string name, float x, float y, float z)
	{
		GameObject go = Art.child(parent, name);
		go.transform.localPosition = new Vector3(x, y, z);
		return go.transform;
	}

	// a holder tagged for the scripts' FindGameObjectWithTag, with its points
	static GameObject holder(GameObject env, string tag)
	{
		GameObject go = Art.child(env, tag);
		// The holder is named after its tag.
		go.tag = tag;
		return go;
	}

	// a class_of_trans holder (humvee and heli start and end points) with one row of points
	static void positions(GameObject env, string tag, int count, float x0, float dx, float y, float z)
	{
		GameObject go = holder(env, tag);
		// The holder's points are also handed to its class_of_trans.
		go.AddComponent<class_of_trans>().trasn = row(go, tag + "_point", count, x0, dx, y, z);
	}

	static Transform[] row(GameObject parent, string name, int count, float x0, float dx, float y, float z)
	{
		return grid(parent, name, count, 1, x0, dx, y, z, 0f);
	}

	// count x rows points, named name_0, name_1, ...
	static Transform[] grid(GameObject parent, string name, int count, int rows, float x0, float dx, float y, float z0, float dz)
	{
		// Points fill row by row: x uses i % count, z uses i / count. For the wander grid (count
		// 8, x0 −28, dx 8, z0 60, dz 10), i = 10 gives x −12, z 70.
		Transform[] points = new Transform[count * rows];
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = point(parent, name + "_" + i, x0 + dx * (i % count), y, z0 + dz * (i / count));
		}
		return points;
	}

	// The player stands at (0, 3, 0) looking along +z. Most soldiers never free the wander and firing
	// points they have taken (position_distributor, dest_positions), and those scripts wait in a loop
	// for a free point, so each list holds more points than a level sends soldiers (keep a level's
	// soldiers under 20).
	static GameObject make_env(string name, int[] level_elements, string sky, Color ambient, bool should_not_fog, float start_yaw)
	{
		GameObject env = new GameObject(name);
		env.tag = "env";
		array_start_pos starts = env.AddComponent<array_start_pos>();
		starts.player_start_pos = point(env, "player_start_pos", 0f, 3f, 0f);
		// Six wave entry points at z 90, from x −25 to 25 in steps of 10.
		starts.array_enemy_pos = row(env, "enemy_pos", 6, -25f, 10f, 0f, 90f);
		starts.level_elements = level_elements;
		starts.rot_x_limits = new Vector3(70f, -70f, start_yaw);  // max yaw, min yaw, start yaw (MouseLook)
		starts.should_not_fog = should_not_fog;

		env_start_meta meta = env.AddComponent<env_start_meta>();
		meta.start_effects_type = env_start_meta.start_effects.random;
		// Each environment has two skyboxes, the plain one and its "_cloudy" form, and two ambient
		// colours, the second being the first scaled by 0.8.
		meta.skyboxes = new Material[] { Art.material(sky), Art.material(sky + "_cloudy") };
		meta.ambient_color = new Color[] { ambient, ambient * 0.8f };
		meta.fog_value = env_start_meta.fog_checker.use_fog;
		meta.dir_light = Art.add<Light>(env, "directional_light");
		meta.dir_light.transform.localEulerAngles = new Vector3(50f, -30f, 0f);
		env.AddComponent<env_component_toner>();

		GameObject wand = holder(env, "dest_wand");
		// 24 wander points: x −28 to 28, z 60 to 80.
		wand.AddComponent<position_distributor>().wandering_pos = grid(wand, "wand", 8, 3, -28f, 8f, 0f, 60f, 10f);

		GameObject dest = holder(env, "dest_pos");
		// 24 firing points in two rows: x −33 to 33, z 40 and 50.
		Transform[] firing = grid(dest, "fire", 12, 2, -33f, 6f, 0f, 40f, 10f);
		for (int i = 0; i < firing.Length; i++)
		{
			target_properties cover = firing[i].gameObject.AddComponent<target_properties>();
			// Points with i % 6 == 5 (i = 5, 11, 17, 23) are pillars, each with a point 3 to its
			// side; the other 20 are blockers.
			if (i % 6 == 5)
			{
				cover.is_pillar = true;
				cover.pillar_new_destination = point(firing[i].gameObject, "beside_pillar", 3f, 0f, 0f);
			}
			else
			{
				cover.is_blocker = true;
			}
		}
		dest.AddComponent<dest_positions>().dest_pos = firing;

		// Pairs of points: humvees start at x ±80, z 140, and stop at x ±15, z 70; helis start at
		// x ±100, height 30, z 200, and hover at x ±20, height 12, z 70.
		positions(env, "humvee_spawn_pos", 2, -80f, 160f, 0f, 140f);
		positions(env, "humvee_end_pos", 2, -15f, 30f, 0f, 70f);
		positions(env, "heli_spawn_pos", 2, -100f, 200f, 30f, 200f);
		positions(env, "heli_dest_pos", 2, -20f, 40f, 12f, 70f);

		// scenery: a solid ground, and meshes whose colliders env_component_toner removes
		GameObject ground = Art.child(env, "ground");
		BoxCollider ground_box = ground.AddComponent<BoxCollider>();
		// The 400 × 400 ground is 1 thick and centred at −0.5, so its top surface is at y = 0.
		ground_box.size = new Vector3(400f, 1f, 400f);
		ground_box.center = new Vector3(0f, -0.5f, 0f);
		ground.AddComponent<MaterialType>().TypeOfMaterial = MaterialType.MaterialTypeEnum.Dirt;
		ground.AddComponent<MeshRenderer>().material = Art.material(name + "_ground");
		for (int i = 0; i < 3; i++)
		{
			GameObject wall = Art.child(env, "wall_" + i);
			// The three walls stand at x −20, 0 and 20, at z 45, between the two rows of firing
			// points.
			wall.transform.localPosition = new Vector3(-20f + 20f * i, 0f, 45f);
			wall.AddComponent<MeshRenderer>().material = Art.material("wall");
			wall.AddComponent<MeshCollider>();
			wall.AddComponent<MaterialType>().TypeOfMaterial = MaterialType.MaterialTypeEnum.Concrete;
		}
		return Engine.make_asset(env);
	}
}
