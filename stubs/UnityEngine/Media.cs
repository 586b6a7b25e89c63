// A plain stand-in for the Unity engine: animation parameters and events, sound as text (no audio device), sprites and UI text.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Component {
		// Set by the host: bool -> the method its animation event calls when it turns true.
		public Dictionary<string, string> events = new();
		Dictionary<string, bool> bools;

		public bool GetBool(string name) => bools != null && bools.TryGetValue(name, out var v) && v;

		public void SetBool(string name, bool value) {
			bool was = GetBool(name);
			(bools ??= new())[name] = value;
			if (value && !was && events.TryGetValue(name, out var method)) {
				gameObject.SendMessage(method);
			}
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() => PlayOneShot(clip);
		/// <summary>
		/// volumeScale is ignored, unlike Unity, where it scales loudness.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine("sound: " + clip.name);
	}

	public class SpriteRenderer : Component {
		public Color color = new Color(1, 1, 1, 1);
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
