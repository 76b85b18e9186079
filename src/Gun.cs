/*
 * The player's gun: shoots at what the screen centre covers from a reloading clip, ejecting a casing each shot (a shot
 * barrel explodes), zooms the camera and alarms the enemies.
 */
using UnityEngine;

public class Gun : MonoBehaviour {

	public GameObject bullet;
	public GameObject gun_model;
	public GameObject shell;
	public float fire_interval = 0.5f;
	public float reload_time = 1.5f;

	/// <summary>
	/// Indexes zoom_views, so it must stay within 0 to 3; Update applies it to the camera every
	/// frame, e.g. IndexZoom 2 gives a 25-degree field of view.
	/// </summary>
	public static int IndexZoom;
	public static bool flag_alarmed;

	private float[] zoom_views = new float[] {60f, 40f, 25f, 15f};
	private int bullets_left;
	private float next_fire_time;

	/// <summary>
	/// Statics outlive a scene, so each new gun starts unzoomed and with the enemies not alarmed.
	/// </summary>
	void Awake () {
		IndexZoom = 0;
		flag_alarmed = false;
	}

	void Start () {
		bullets_left = game_data.Instance.ist_clip_size;
	}

	void Update () {
		Camera.main.fieldOfView = zoom_views[IndexZoom];
	}

	public void fire () {
		// A shot is refused while the clip is empty or until fire_interval has passed since the
		// last accepted shot.
		if (bullets_left <= 0 || Time.time < next_fire_time) {
			return;
		}
		next_fire_time = Time.time + fire_interval;

		// Every layer but 8 can be hit by the ray cast from the screen centre.
		int layer_mask = ~(1 << 8);
		Ray aim_ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * .5f, Screen.height * .5f, 0));
		RaycastHit hit;
		// If nothing is hit, the bullet flies to a point 1500 units along the ray and
		// target_object stays null.
		Vector3 target = aim_ray.origin + aim_ray.direction * 1500;
		GameObject target_object = null;
		if (Physics.Raycast(aim_ray.origin, aim_ray.direction * 1000, out hit, 1500, layer_mask)) {
			target = hit.point;
			target_object = hit.transform.gameObject;
			// Every hit object gets this message; objects without a receiver ignore it.
			target_object.SendMessage("explode_barrel", SendMessageOptions.DontRequireReceiver);
		}

		GameObject bullet_obj = Instantiate(bullet, transform.position, Quaternion.identity);
		player_bullet_mover mover = bullet_obj.GetComponent<player_bullet_mover>();
		mover.target = target;
		mover.target_object = target_object;
		mover.damage_is = bullet_manager.Instance.bullet_damage_capacity;
		Instantiate(shell, gun_model.transform.position, gun_model.transform.rotation);

		if (GameObject.FindGameObjectWithTag("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_fire_sound");
		}

		bullets_left--;
		// With a clip of 3, the third shot leaves 0, so further fire calls are refused until
		// reload refills the clip reload_time (1.5 s) later.
		if (bullets_left <= 0) {
			Invoke("reload", reload_time);
		}
		show_clip();
	}

	void reload () {
		bullets_left = game_data.Instance.ist_clip_size;
		show_clip();
	}

	void show_clip () {
		// The clip display is optional; without a clip_size_manager only the count changes.
		clip_size_manager clip_script = FindObjectOfType(typeof(clip_size_manager)) as clip_size_manager;
		if (clip_script != null) {
			clip_script.set_bullet_active(bullets_left);
		}
	}

	public void alarm_enemies () {
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy_soldier")) {
			enemy.SendMessage("start_shooting", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void hide_gun () {
		gun_model.SetActive(false);
	}
}
