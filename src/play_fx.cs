/*
 * Plays the assigned click clip once, at full volume, on this object's AudioSource.
 */
using UnityEngine;

public class play_fx : MonoBehaviour {
	public AudioClip click_sound;
	
	public void play_click_sound(){
		GetComponent<AudioSource>().PlayOneShot(click_sound,1);
	}

	public void Click(){
		GetComponent<AudioSource>().PlayOneShot(click_sound,1);
	}
}
