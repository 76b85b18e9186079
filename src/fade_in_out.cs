/*
 * Fades a renderer's _TintColor alpha over several frames after fade_out is called. fade_out
 * captures the current tint with alpha set to zero, and Update raises that alpha each frame until
 * it reaches one half.
 */
using UnityEngine;

public class fade_in_out : MonoBehaviour {
    public Renderer render_to_fade;
    private Material mat_to_fade;

    private bool is_fade_out;
    private bool is_fade_in = false;
    private float duration = 1;

    private float fade_out_value;
    private float fade_in_value;
    private Color start_color;
    private Color end_color;

    private float lerper;

    // Use this for initialization
	void Start () {
        is_fade_in = false;
	}
	
	// Update is called once per frame
	void Update () {

        if (is_fade_out)
        {

            // Alpha rises by 0.7 per second of scaled time, so starting from 0 it passes 0.5 after
            // about 0.71 seconds, and longer in real time while timeScale is lowered.
            end_color.a = Mathf.MoveTowards(end_color.a,1, 0.7f*Time.deltaTime);
            render_to_fade.material.SetColor("_TintColor", end_color);
            if (end_color.a >= 0.5f)
            {
                lerper = 0;
                is_fade_out = false;
            }
        }
	}

    public void fade_in() {
    }

    public void fade_out() {
        is_fade_out = true;
        fade_out_value = 0.5f;
        start_color = render_to_fade.material.GetColor("_TintColor");
        end_color = new Color(start_color.r, start_color.g, start_color.b,0);
    }


}
