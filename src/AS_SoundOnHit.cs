using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AS_SoundOnHit : MonoBehaviour {
	
	private AudioSource audiosource;
	
	// Sounds should be put into this array in order to select one at random when damage is taken.
	public AudioClip[] Sounds;
	
	// Use this for initialization
	void Start () {
		if(GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource = GetComponent<AudioSource>();
			audiosource.pitch = Time.timeScale;
			if(audiosource.pitch < 0.5f)
				audiosource.pitch = 0.5f;
			audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(audiosource != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource.pitch = Time.timeScale;
			if(audiosource.pitch < 0.5f)
				audiosource.pitch = 0.5f;
		}
	}
}
