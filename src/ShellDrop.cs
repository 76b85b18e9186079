/*
 * Plays a random impact clip and spawns a particle effect on every collision, with the sound pitch
 * following the game's time scale.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
    private AudioSource audiosource;
	public GameObject ParticleHit;
	public AudioClip[] Sounds;

    void Start()
    {
        // audiosource is only set when clips exist, so a null audiosource later means no sound.
        if (GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource = GetComponent<AudioSource>();
        }
    }

    void Update()
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource.pitch = Time.timeScale;
            // Pitch floor: at a time scale of 0.2 the pitch stays at 0.5 rather than 0.2.
            if (audiosource.pitch < 0.5f)
            {
                audiosource.pitch = 0.5f;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            // The int overload of Random.Range excludes the maximum, so it picks an index from 0
            // to Length-1.
            audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        }

		if(ParticleHit)
		{
			GameObject particle = Instantiate(ParticleHit, transform.position, transform.rotation);
			// The spawned effect is removed after 3 seconds.
			Destroy(particle, 3);
        }
    }
}
