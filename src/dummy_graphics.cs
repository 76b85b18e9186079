/*
 * Draws a centered crosshair and a Fire button with immediate-mode GUI, and on fire casts a ray
 * from the screen center. When the ray hits something, a bullet prefab is spawned at this object's
 * position and sent the hit point and the hit object by message, which the bullet scripts use to
 * fly there and apply the hit.
 */
using UnityEngine;

public class dummy_graphics : MonoBehaviour {
    public Texture2D cross_hair;

    private float screen_width_mid;
    private float screen_height_mid;

    public GameObject simple_bullet;
    public GameObject golden_bullet;

// Use this for initialization
	void Start () {
        // Cached once at Start, so the ray origin does not follow later changes in screen size,
        // while OnGUI reads Screen on every frame.
        screen_width_mid = Screen.width * .5f;
        screen_height_mid = Screen.height * .5f;
	}
	
    void OnGUI() {
        GUI.DrawTexture(new Rect((Screen.width * .5f) - (cross_hair.width * .5f), (Screen.height * .5f) - (cross_hair.height * .5f), cross_hair.width, cross_hair.height), cross_hair);

        if (GUI.Button(new Rect(0,0,100,100),"Fire")){
            fire_pressed();
        }
    }

    public void fire_pressed() {


        // Mask of every layer except layer 8, so the raycast passes through objects on that layer.
        int LayerId = 1 << 8; //Layer Number 8
        LayerId = ~LayerId; //Bitwise Operator
        
        Vector3 final_target = Vector3.zero;

        Ray enemy_ray = Camera.main.ScreenPointToRay(new Vector3(screen_width_mid, screen_height_mid, 0));
        RaycastHit final_hit;
        
        GameObject hit_object;

        if (Physics.Raycast(enemy_ray.origin, enemy_ray.direction * 1000, out final_hit, 1500, LayerId)) {
            final_target = final_hit.point;
            hit_object = final_hit.transform.gameObject;
        }
        else {
            hit_object = null;
        }

        // A hit that lands exactly on the world origin is treated like a miss and spawns nothing.
        if (hit_object != null && final_hit.point != Vector3.zero) {
            GameObject bullet_spawn;
            if (bullet_manager.Instance.should_golden_bullet())
            {
                bullet_spawn = Instantiate(golden_bullet, transform.position, Quaternion.identity);
            }
            else {
                bullet_spawn = Instantiate(simple_bullet, transform.position, Quaternion.identity);
            }

            bullet_spawn.SendMessage("set_final_target", final_hit.point);
            bullet_spawn.SendMessage("set_final_gb", hit_object);
        }

    }
}
