/*
 * Central voice and effect player for a level. It tags its object interactive_sound so that other
 * scripts can find it and send it play messages. Most methods return early when
 * GameManager1.isSoundMute is set; otherwise they play one clip, or a random clip from an array,
 * with PlayOneShot at 0.3 or at full volume. generic_player adds a one-slot queue so a voice line
 * waits for the one still playing.
 */
using UnityEngine;
using System.Collections;

public class interactive_sound_player : MonoBehaviour {

	public AudioSource audio_player;

    public AudioClip[] mans_left;
    public AudioClip[] dont_waste_bullet;
    public AudioClip[] golden_bullet;
    public AudioClip head_shot;
    public AudioClip[] kill_them_all;
    public AudioClip looser;
    public AudioClip[] mission_accom;
	public AudioClip open_fire;
	public AudioClip random_military_sound;
	public AudioClip request_air_support;
	public AudioClip shoot_for_head;
	public AudioClip try_again;
	public AudioClip try_some_time;
	public AudioClip under_heavy_fire;
	public AudioClip you_are_notgood;
	public AudioClip you_not_forjob;
    public AudioClip[] you_are_spotted;
    public AudioClip[] generic_mission_fail;
    public AudioClip spotted_sound;
    public AudioClip[] wave_sounds;
    public AudioClip fire_sound;
	
	/// <summary>
	/// is_queued marks the single queue slot as taken, queued_clip is what plays when the slot
	/// frees, and current_clip is the last clip started through generic_player.
	/// </summary>
	private bool is_queued;
	private AudioClip queued_clip;
	private AudioClip current_clip;
	public AudioClip barrel_blast;
	/// <summary>
	/// Volume for voice lines; single effects such as looser or head_shot play at full volume 1.
	/// </summary>
	private float generic_vol=0.3f;

	void Awake(){
		// Set in Awake so the tag is in place before other objects look it up in their Start.
		this.gameObject.tag = "interactive_sound";
	}
	
	// Use this for initialization
	void Start () {
		audio_player = this.GetComponent<AudioSource> ();
	}
	
	public void play_mans_left(int no){
		if(GameManager1.isSoundMute) return;
        // Bounds and null check on the index; any other value only logs a message.
        if (no >= 0 && no < mans_left.Length && mans_left[no] != null)
        {
            audio_player.PlayOneShot(mans_left[no],generic_vol);
        }
        else {
            print("check mans left array! there is a problem");
        }
	}

    public void play_looser() {
		if(GameManager1.isSoundMute) return;
        audio_player.PlayOneShot(looser,1);
    }

    public void play_mission_accomplished() {
		if(GameManager1.isSoundMute) return;
        // Integer Random.Range excludes its upper bound, so the index runs from 0 to Length minus
        // 1.
        int no = Random.Range(0,mission_accom.Length);
        audio_player.PlayOneShot(mission_accom[no],generic_vol);
    }

    public void play_open_fire() {
		generic_player(open_fire);
    }

    public void play_random_military_sound() {
		if(GameManager1.isSoundMute) return;
        audio_player.PlayOneShot(random_military_sound,1);
    }

    public void play_request_air_support() {
		if(GameManager1.isSoundMute) return;
        audio_player.PlayOneShot(request_air_support,1);
    }

    public void play_under_heavyfire() {
        // Routes you_not_forjob through the queue first, then plays under_heavy_fire directly with
        // PlayOneShot.
        generic_player(you_not_forjob);
		if(GameManager1.isSoundMute) return;
        audio_player.PlayOneShot(under_heavy_fire,1);
    }

    public void play_spotted_sound() {
        if (GameManager1.isSoundMute) return;
        audio_player.PlayOneShot(spotted_sound,1);
    }

    public void play_generic_mission_fail() {
		if(GameManager1.isSoundMute) return;
        int no = Random.Range(0,generic_mission_fail.Length);
        audio_player.PlayOneShot(generic_mission_fail[no],generic_vol);
    }

    public void play_wave_sound() {
        int no = Random.Range(0,wave_sounds.Length);
        generic_player(wave_sounds[no]);
    }

    public void generic_player(AudioClip sound_name) {
		if(GameManager1.isSoundMute) return;
		// Queues only when a clip from generic_player is still sounding and the slot is free; if
		// the slot is already taken, the new clip plays at once on top.
		if(current_clip!=null && audio_player.isPlaying && !is_queued){
			is_queued=true;
			queued_clip=sound_name;
			// The wait is the full length of the current clip, not the time it has left: a 3
			// second clip started 2 seconds ago still delays the queued clip by 3 more seconds.
			StartCoroutine(play_queued(current_clip.length));
        }
        else {
			current_clip=sound_name;
            audio_player.PlayOneShot(sound_name,generic_vol);
        }
    }
	
	

	IEnumerator play_queued(float time_to_wait){
		yield return new WaitForSeconds(time_to_wait);
		is_queued=false;
		current_clip=queued_clip;
        // The queued clip also becomes current_clip, so the next call can queue behind it.
        audio_player.PlayOneShot(queued_clip,generic_vol);
	}

    public void play_youare_notforjob() {
        generic_player(you_not_forjob);
    }

    public void play_you_spotted() {
		if(GameManager1.isSoundMute) return;
        int no = Random.Range(0,you_are_spotted.Length);
        audio_player.PlayOneShot(you_are_spotted[no],generic_vol);
    }

    public void play_youare_notgood() {
        generic_player(you_are_notgood);
    }

    public void play_dont_waste_bulet() {
		if(GameManager1.isSoundMute) return;
        int no = Random.Range(0, dont_waste_bullet.Length);
        audio_player.PlayOneShot(dont_waste_bullet[no],generic_vol);
    }

    public void play_golden_shot() {
        // Skips the golden-shot line entirely when anything is already playing on this source.
        if (GameManager1.isSoundMute || audio_player.isPlaying)
            return;
        int no = Random.Range(0, golden_bullet.Length);
        audio_player.PlayOneShot(golden_bullet[no],generic_vol);
    }

    public void play_head_shot() {
		if(GameManager1.isSoundMute) return;
        audio_player.PlayOneShot(head_shot,1);
    }

    public void play_kill_em_all() {
		if(GameManager1.isSoundMute) return;
        int no = Random.Range(0, kill_them_all.Length);
        audio_player.PlayOneShot(kill_them_all[no],generic_vol);
    }

    public void play_kill_them_all() {
		if(GameManager1.isSoundMute) return;
        int no = Random.Range(0, kill_them_all.Length);
        audio_player.PlayOneShot(kill_them_all[no],generic_vol);
    }

    public void play_shoot_for_head() {
        generic_player(shoot_for_head);
    }

    public void play_try_again() {
        generic_player(try_again);
    }

    public void try_some_othertime() {
        generic_player(try_some_time);
    }
	
	public void barrel_shot_sound(){
		if(GameManager1.isSoundMute) return;
		audio_player.PlayOneShot(barrel_blast,1);
	}
	
	public void play_fire_sound(){
		if(GameManager1.isSoundMute) return;
		float volm=Random.Range(0.01f,0.5f);
		// Plays on roughly one call in three, when rand is 0 out of 0 to 2, at a random volume
		// between 0.01 and 0.5.
		int rand=Random.Range(0,3);
		if(rand==0){
		audio_player.PlayOneShot(fire_sound,volm);
		}
	}
}
