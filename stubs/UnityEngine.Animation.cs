// Stand-in for Unity's animation (not the real animation system): clips are names with a length that play for that time; an Animator keeps parameters and the state Play sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		// Stand-in only: the clip's length in seconds (the art is not here).
		public float length = 1f;
	}

	[Serializable]
	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1f;
		public float time;
		public WrapMode wrapMode = WrapMode.Default;
		internal bool playing;

		public float length { get { return clip != null ? clip.length : 1f; } }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// A name never added gets a 1 s placeholder clip of that name.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
				{
					AnimationClip clip = new AnimationClip();
					clip.name = name;
					state = add(clip, name);
				}
				return state;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			add(clip, newName);
		}

		AnimationState add(AnimationClip clip, string name)
		{
			AnimationState state = new AnimationState();
			state.clip = clip;
			states[name] = state;
			return state;
		}

		// Plays the clip and stops the others; a clip already playing goes on from where it is.
		public bool Play(string name)
		{
			AnimationState target = this[name];
			foreach (AnimationState state in states.Values)
			{
				if (state != target)
				{
					state.playing = false;
					state.time = 0f;
				}
			}
			if (!target.playing)
			{
				target.playing = true;
				target.time = 0f;
			}
			return true;
		}

		public void CrossFade(string name, float fadeLength = 0.3f)
		{
			Play(name);
		}

		public bool IsPlaying(string name)
		{
			AnimationState state;
			return states.TryGetValue(name, out state) && state.playing;
		}

		public void Stop()
		{
			foreach (AnimationState state in states.Values)
			{
				state.playing = false;
				state.time = 0f;
			}
		}

		// Each frame (scaled time): a clip that is not looping ends once its length has run.
		internal override void engine_update()
		{
			if (!enabled)
			{
				return;
			}
			foreach (AnimationState state in states.Values)
			{
				if (!state.playing)
				{
					continue;
				}
				state.time += Time.deltaTime * state.speed;
				if (state.wrapMode == WrapMode.Loop || state.wrapMode == WrapMode.PingPong || state.wrapMode == WrapMode.ClampForever)
				{
					continue;
				}
				if (state.time >= state.length || state.time < 0f)
				{
					state.playing = false;
					state.time = 0f;
				}
			}
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		// Matches the state's name, with or without the layer's name in front.
		public bool IsName(string name)
		{
			return state != null && (name == state || name == "Base Layer." + state);
		}

		// No controller here: a state's tag is its name.
		public bool IsTag(string tag)
		{
			return state != null && tag == state;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }

		public void Play(string stateName, int layer = -1)
		{
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.state = state;
			return info;
		}
	}
}
