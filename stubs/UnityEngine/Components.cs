// Stand-in for the Unity engine's audio, animation, physics, particle, renderer and camera components: they keep what is set on them and simulate nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public float pitch = 1;
		public bool isPlaying;
		public AudioClip lastPlayed;

		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip oneShot) { lastPlayed = oneShot; }
	}

	public static class AudioListener {
		public static float volume {
			set { Console.WriteLine("AudioListener: volume " + value); }
		}
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		public string playing;
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// Any name gets a state here, made on first use; Unity gives null for a name with no
		/// state.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) {
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}

		/// <summary>
		/// Always true here, even for a name with no clip, where Unity returns false.
		/// </summary>
		public bool Play (string animation) {
			playing = animation;
			return true;
		}
	}

	public class Animator : Behaviour {
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public Vector3 force;

		public void AddForce (Vector3 f) { force = force + f; }
	}

	public class Collider : Component {
	}

	// rpm is what the host reports; torques and the steer angle are kept.
	public class WheelCollider : Collider {
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f;

		public float rpm { get { return Engine.rpm; } }
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Camera : Behaviour {
	}
}
