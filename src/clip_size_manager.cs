/*
 * Shows one loaded-bullet icon per bullet in the current clip count from game_data, and turns on
 * the fired-bullet animation when the count drops.
 */
using UnityEngine;
using UnityEngine.UI;

public class clip_size_manager : MonoBehaviour {

	public GameObject[] bullets;
	public GameObject fired_bullet_anim;
	int last_time_bullets;

	// Use this for initialization
	void Start () {
		set_bullet_active(game_data.Instance.ist_clip_size);
		last_time_bullets = game_data.Instance.ist_clip_size;
	}

	/// <summary>
	/// Index 0 is never touched: icons 1 to numbers show and the rest hide, so numbers 2 with four
	/// slots shows icons 1 and 2 and hides 3.
	/// </summary>
	public void set_bullet_active(int numbers){
		if(last_time_bullets > numbers){
			fired_bullet_anim.SetActive(true);
		}
		for(int i=1;i<bullets.Length;i++){
			if(i <= numbers){bullets[i].SetActive(true);}else{bullets[i].SetActive(false);}
		}
	}
}
