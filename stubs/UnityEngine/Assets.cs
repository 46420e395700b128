// Part of the stand-in for the Unity engine (not Unity itself): blank assets, and sound, animation, particles,
// sprites and GUI with no device behind them: they keep what they are asked and show or play nothing.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1f;
		public bool mute;
		public bool isPlaying;
		public bool isPaused;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
			oneShots.Add(clip);
		}

		public void Play() {
			isPlaying = true;
		}

		//Stop cuts the one-shots too, as in Unity
		public void Stop() {
			isPlaying = false;
			oneShots.Clear();
		}

		public void Pause() {
			isPaused = true;
		}

		public void UnPause() {
			isPaused = false;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetTrigger(string name) {
			parameters[name] = true;
		}

		public void SetBool(string name, bool value) {
			parameters[name] = value;
		}

		public bool GetBool(string name) {
			return parameters.TryGetValue(name, out bool value) && value;
		}
	}

	public class ParticleSystem : Component {
		public float startSpeed = 5f;
		public float startLifetime = 5f;
		public float emissionRate = 10f;
		public int particleCount;
		public bool isStopped;

		public void Stop() {
			isStopped = true;
		}

		public void Emit(int count) {
			particleCount += count;
		}
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
		public Sprite sprite;
	}

	public static class GUI {
		public static Color color = Color.white;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image) {
		}
	}
}
