/*
 * Swaps a UI Image between two sprites based on the saved Music and Audio preferences: image_2
 * when the preference is yes, image_1 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class sprite_switch : MonoBehaviour {
	public Sprite image_1;
	public Sprite image_2;
	Image image_com;
	SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start ()
	{
		image_com=gameObject.GetComponent<Image>();
		
		if (PlayerPrefs.GetString ("Music") == "yes") {
						image_com.sprite=image_2;
				} else {
						image_com.sprite=image_1;
				}
		// This check runs after the Music check and overwrites its result, so the starting sprite
		// follows Audio alone.
		if (PlayerPrefs.GetString ("Audio") == "yes") {
						image_com.sprite=image_2;		
				} else {
						image_com.sprite=image_1;		
				}
	}
	/// <summary>
	/// Called by main_menu_1.music_clicked through SendMessage after the new preference is saved;
	/// sprite_swap2 does the same for Audio.
	/// </summary>
	public void  sprite_swap(){
		if (PlayerPrefs.GetString ("Music") == "yes") {
						image_com.sprite=image_2;
				} else {
						image_com.sprite=image_1;
				}
	}
	public void sprite_swap2(){
		if (PlayerPrefs.GetString ("Audio") == "yes") {
			image_com.sprite=image_2;		
		} else {
			image_com.sprite=image_1;		
		}
	}
}
