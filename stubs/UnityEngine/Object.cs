// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object reads as false, as Unity's do.
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void Destroy (Object o) { Engine.destroying.Add(o); }

		public static Object Instantiate (Object original) {
			GameObject go = original as GameObject;
			if (go == null) {
				// Anything but a GameObject comes back as the same object, not a copy as in Unity.
				return original;
			}
			GameObject copy = go.Copy(null);
			Engine.Awake(copy);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject;
			if (go != null) {
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return copy;
		}

		/// <summary>
		/// Gives just the name; Unity's adds the type in parentheses.
		/// </summary>
		public override string ToString () { return name; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is called, and a script that never woke
		/// gets Awake at the next Frame, where Unity's runs it at once.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T> () where T : class {
			if (!activeInHierarchy) {
				return null;
			}
			T c = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (c == null) {
					c = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return c;
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// Walks the names down from a root object, through active objects only.
		public static GameObject Find (string path) {
			string[] names = path.Split('/');
			// A name with no slash matches only a root object here; Unity's Find searches every
			// active object for it.
			Transform t = Engine.objects.Where(o => o.transform.parent == null && o.name == names[0] && o.activeInHierarchy).Select(o => o.transform).FirstOrDefault();
			for (int i = 1; i < names.Length && t != null; i++) {
				t = t.FindChild(names[i]);
				if (t != null && !t.gameObject.activeInHierarchy) {
					t = null;
				}
			}
			return t == null ? null : t.gameObject;
		}

		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				Engine.Call(b, methodName, value);
			}
		}

		internal GameObject Copy (Transform parent) {
			// The copy keeps the original's name; Unity adds (Clone) to it.
			GameObject go = new GameObject(name);
			go.tag = tag;
			go.activeSelf = activeSelf;
			go.components.Clear();
			foreach (Component c in components) {
				Component k = c.Clone();
				k.gameObject = go;
				go.components.Add(k);
			}
			go.transform = go.GetComponent<Transform>();
			go.transform.children = new List<Transform>();
			go.transform.parent = parent;
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(go.transform);
			}
			return go;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T>(); }

		internal Component Clone () { return (Component)MemberwiseClone(); }
	}

	// Holds world values: a parent groups its children but moves nothing.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate (Vector3 v) { position = position + rotation * v; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void LookAt (Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
		public void LookAt (Transform target) { LookAt(target.position); }

		public Transform FindChild (string childName) { return children.FirstOrDefault(c => c.name == childName); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) { Debug.Log(message); }

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Step(new Engine.Pending { owner = this, routine = routine });
		}
	}
}
