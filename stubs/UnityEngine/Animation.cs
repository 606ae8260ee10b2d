// Plain stand-in of the Unity engine for this project: Animator and Animation record what the
// scripts ask for (nothing is played); AudioSource/AudioClip keep play state against Time.time.
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Behaviour {
		public List<string> triggers = new List<string>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		string state = "";

		internal override void OnCloned() { triggers = new List<string>(); ints = new Dictionary<string, int>(ints); }

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// Only stores the name for IsName; unlike Unity, no state runs.
		/// </summary>
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo {
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state != null && (name == state || name == "Base Layer." + state); }
	}

	public enum QueueMode { CompleteOthers = 0, PlayNow = 4 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class Animation : Behaviour {
		public List<string> queued = new List<string>();
		internal override void OnCloned() { queued = new List<string>(); }

		/// <summary>
		/// Only records the name: unlike Unity, no clip plays, so no clip event fires and no clip
		/// ends.
		/// </summary>
		public void PlayQueued(string animation) { queued.Add(animation); }
		public void PlayQueued(string animation, QueueMode queue) { queued.Add(animation); }
		public void PlayQueued(string animation, QueueMode queue, PlayMode mode) { queued.Add(animation); }
		public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { queued.Add(animation); }
	}

	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public class AudioClip : Object {
		public float length;
		// Host side: a clip of the given length in seconds.
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool mute, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public float minDistance = 1f, maxDistance = 500f;
		public int playCount;
		bool playing;
		float startAt;

		public bool isPlaying { get { return playing && clip != null && Time.time < startAt + clip.length; } }
		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay) { playCount++; playing = true; startAt = Time.time + delay; }
		/// <summary>
		/// Only counts the call; unlike Unity, the clip is not played.
		/// </summary>
		public void PlayOneShot(AudioClip c) { playCount++; }
		public void Stop() { playing = false; }
	}
}
