/*
 * Keeps the menu and mute flags across scenes, loads the saved mutes and applies them to every AudioPause source.
 */
using UnityEngine;

public class GameManager1 : MonoBehaviour {

	public static bool make_weapon_selection;
	public static bool isMusicMute;
	public static bool isSoundMute;

	void Awake () {
		isMusicMute = PlayerPrefs.GetString("Music") == "yes";
		isSoundMute = PlayerPrefs.GetString("Audio") == "yes";
	}

	void Update () {
		AudioPause[] audio_objs = FindObjectsOfType(typeof(AudioPause)) as AudioPause[];
		foreach (AudioPause audio_obj in audio_objs) {
			if (audio_obj.isMusic) {
				audio_obj.GetComponent<AudioSource>().mute = isMusicMute;
			} else {
				audio_obj.GetComponent<AudioSource>().mute = isSoundMute;
			}
		}
	}
}
