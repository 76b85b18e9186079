/*
 * Plays the golden bullet's fire, flight and impact sounds on an AudioSource that is detached from
 * the bullet at Start, so it outlives the bullet. Each sound is gated by bullet_manager's sound
 * switch.
 */
using UnityEngine;

public class golden_bullet_sounds : MonoBehaviour {
    public AudioClip bullet_fire_sound;
    public AudioClip bullet_moving_sound;
    public AudioClip bullet_hit_sound;

    public AudioSource audio_player;

    void Start() {
        audio_player.gameObject.transform.parent = null;
    }

    public void play_fire_sound() {
        if (audio_player == null)
            get_player();
        if(bullet_manager.Instance.is_sound_on)
        audio_player.PlayOneShot(bullet_fire_sound,1);
    }

    public void play_moving_sound() {
        if (audio_player == null)
            get_player();
        if (bullet_manager.Instance.is_sound_on)
        audio_player.PlayOneShot(bullet_moving_sound, 1);
    }

    public void play_hit_sound() {
        if (audio_player == null)
            get_player();
        if (bullet_manager.Instance.is_sound_on)
        {
            // Stops any clip still playing and turns looping off before the impact sound.
            set_non_repeating();
            audio_player.PlayOneShot(bullet_hit_sound, 1);
        }
        // The detached audio object goes half a second later, with sound on or off.
        Destroy(audio_player.gameObject, 0.5f);
    }

    public void set_non_repeating() {
        // Falls back to an AudioSource on this same object when none is assigned.
        if (audio_player == null)
            audio_player = this.gameObject.GetComponent<AudioSource>();

        if (audio_player.isPlaying) {
            audio_player.clip = null;
            audio_player.Stop();
        }

        audio_player.loop = false;

    }

    public void set_repeating() {
        if (audio_player == null)
            get_player();
        audio_player.loop = true;
    }

    public void get_player() {
    }
}
