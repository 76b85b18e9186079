// Stand-in for Unity's audio (not a sound player): clips are names with a length; every sound started is printed as a line.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public bool mute;
		public bool playOnAwake = true;

		// Unscaled seconds left of the clip Play started, and of the longest one-shot.
		float clip_left;
		float one_shot_left;
		bool clip_playing;
		bool started;

		public bool isPlaying { get { return clip_playing || one_shot_left > 0f; } }

		public void Play()
		{
			started = true;
			if (clip == null)
			{
				return;
			}
			clip_playing = true;
			clip_left = clip.length;
			print_sound(clip);
		}

		public void Stop()
		{
			clip_playing = false;
			clip_left = 0f;
			one_shot_left = 0f;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			if (clip == null)
			{
				return;
			}
			one_shot_left = Math.Max(one_shot_left, clip.length);
			print_sound(clip);
		}

		void print_sound(AudioClip sound)
		{
			Engine.print_line("sound: " + sound.name + " (" + gameObject.name + ")" + (mute ? " (muted)" : ""));
		}

		// Each frame (unscaled time): playOnAwake on the first frame, then the clips run out.
		internal override void engine_update()
		{
			if (!started)
			{
				started = true;
				if (playOnAwake && enabled && clip != null)
				{
					Play();
				}
			}
			float dt = Time.unscaledDeltaTime;
			one_shot_left = Math.Max(0f, one_shot_left - dt);
			if (clip_playing && !loop)
			{
				clip_left -= dt;
				if (clip_left <= 0f)
				{
					clip_playing = false;
					clip_left = 0f;
				}
			}
		}
	}
}
