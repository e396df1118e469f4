/*
 * Engine stand-in: the built-in components the scripts use. Art and sound are placeholders: an
 * AudioClip or a Sprite is only a name. Each AudioSource Play and each Animator trigger is logged.
 */
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool playOnAwake = true, loop, isPlaying;

		public void Play() {
			isPlaying = true;
			Debug.Log("play " + gameObject.name + ": " + clip?.name + " at volume " + volume.ToString("0.##"));
		}

		public void Stop() => isPlaying = false;
	}

	public struct AnimatorStateInfo {
		public int fullPathHash;
	}

	/// <summary>
	/// Plays the clip that the host configured for a trigger ("enable": whenever the object is
	/// enabled): its state for its length, then its event, a message to this GameObject.
	/// </summary>
	public class Animator : Behaviour {
		public class Clip { public string state, message, argument; public float length; }
		public Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		static Dictionary<int, string> names = new Dictionary<int, string>();
		Clip playing;
		float left;

		public static int StringToHash(string name) {
			int hash = 0;
			foreach (char c in name) hash = hash * 31 + c;
			names[hash] = name;
			return hash;
		}

		public void SetTrigger(int id) {
			Debug.Log("trigger " + gameObject.name + ": " + names[id]);
			Play(names[id]);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
			new AnimatorStateInfo { fullPathHash = playing?.state == null ? 0 : StringToHash(playing.state) };

		void Play(string trigger) {
			if (clips.TryGetValue(trigger, out Clip clip)) {
				playing = clip;
				left = clip.length;
			}
		}

		void OnEnable() => Play("enable");

		void Update() {
			if (playing == null || (left -= Engine.frameTime) > 0.0001f) return;
			Clip done = playing;
			playing = null;
			if (done.message != null) gameObject.SendMessage(done.message, done.argument);
		}
	}

	public class Collider2D : Behaviour {
	}

	public class Renderer : Component {
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class ParticleSystem : Component {
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	/// <summary>Only so that the namespace the scripts import exists; no script uses it.</summary>
	public class EventSystem : Behaviour {
	}
}
