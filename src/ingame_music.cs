/*
 * Plays the attached AudioSource's current clip at start; change_music restarts playback with
 * clip1 for 1 and with clip2 for any other value.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ingame_music : MonoBehaviour {

	public AudioClip clip1;
	public AudioClip clip2;

	void Start () {

		GetComponent<AudioSource>().Play();
	}
	

	public void change_music(int i){

		GetComponent<AudioSource>().Stop();

		if(i == 1){
			GetComponent<AudioSource>().clip = clip1;
		}else{
			GetComponent<AudioSource>().clip = clip2;
		}

		GetComponent<AudioSource>().Play();

	}
}
