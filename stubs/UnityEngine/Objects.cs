// Stand-in for the game engine's objects and components (not the engine itself): only the members
// the scripts use. Rendering, sound output and physics are not rebuilt.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference tests false in this stub, whereas in Unity a destroyed object
		/// tests false too.
		/// </summary>
		public static implicit operator bool (Object o) {
			return (object)o != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Engine.Start (this, routine);
			return null;
		}

		public Coroutine StartCoroutine (string methodName) {
			Engine.Call (this, methodName);
			return null;
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Repeat (this, methodName, time, repeatRate);
		}
	}

	public class Coroutine {
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get; private set; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Wake ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour) {
				Engine.scripts.Add (c as MonoBehaviour);
				Engine.Wake ();
			}
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					received |= Engine.Call ((MonoBehaviour)c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	/// <summary>Holds the world position and rotation; localRotation is relative to the parent.</summary>
	public class Transform : Component {
		/// <summary>
		/// A plain field in this stub, so a child's position does not follow later moves of its
		/// parent as it does in Unity.
		/// </summary>
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Quaternion localRotation {
			get { return parent ? Quaternion.Inverse (parent.rotation) * rotation : rotation; }
			set { rotation = parent ? parent.rotation * value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			float flat = Mathf.Sqrt (d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler (Mathf.Atan2 (-d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class AudioSource : Component {
		/// <summary>
		/// Only Play sets this and nothing clears it in this stub, while Unity's isPlaying turns
		/// false when the clip ends.
		/// </summary>
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class Camera : Component {
		public Ray ScreenPointToRay (Vector3 position) {
			// In this stub the ray starts at the screen point itself; Unity projects the point
			// through the camera.
			return new Ray (position, transform.rotation * Vector3.forward);
		}
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Sprite : Object {
	}
}
