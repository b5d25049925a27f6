// Stand-in for the game engine's player loop (not the engine itself): the host builds a scene,
// then calls Frame, which runs the scripts of active objects as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The build list: LoadLevel by index and loadedLevel use it.</summary>
		public static string[] levels = new string[0];
		/// <summary>Builds the named scene: the host's part, since scenes are not files here.</summary>
		public static Action<string> build;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static bool loading;
		internal static string pending;
		static double time;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string invoke;
			public float rate;
			public double at;
		}

		/// <summary>A clean engine: no objects, PlayerPrefs cleared, time scale 1, no input.</summary>
		public static void Reset () {
			Load (null);
			PlayerPrefs.DeleteAll ();
			Time.timeScale = 1;
			time = 0;
			Application.platform = RuntimePlatform.Android;
			Input.Reset ();
		}

		/// <summary>Tears the running scene down and builds the named one; its scripts then wake.</summary>
		public static void Load (string name) {
			objects.Clear ();
			scripts.Clear ();
			routines.Clear ();
			pending = null;
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf (levels, name);
			loading = true;
			if (name != null && build != null)
				build (name);
			loading = false;
			Wake ();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds * 60); i++)
				Frame ();
		}

		public static void Frame (float seconds = 1f / 60) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour s in scripts.ToArray ()) {
				if (!s.started && s.gameObject.activeInHierarchy) {
					s.started = true;
					Call (s, "Start");
				}
			}
			Each ("Update");
			foreach (Routine r in routines.ToArray ()) {
				if (time + 1e-6 < r.at)
					continue;
				if (r.invoke != null) {
					Call (r.owner, r.invoke);
					r.at += r.rate;
				} else if (!Step (r)) {
					routines.Remove (r);
				}
			}
			Each ("LateUpdate");
			Each ("OnGUI");
			if (pending != null)
				Load (pending);
		}

		static void Each (string message) {
			foreach (MonoBehaviour s in scripts.ToArray ())
				if (s.started && s.gameObject.activeInHierarchy)
					Call (s, message);
		}

		/// <summary>Awake for every script whose object is active with its parents and has not woken yet.</summary>
		internal static void Wake () {
			if (loading)
				return;
			foreach (MonoBehaviour s in scripts.ToArray ()) {
				if (!s.awoken && s.gameObject.activeInHierarchy) {
					s.awoken = true;
					Call (s, "Awake");
				}
			}
		}

		/// <summary>Calls the named method, of any access, if the script has one; false if it has none.</summary>
		internal static bool Call (MonoBehaviour s, string name, params object[] args) {
			string key = s.GetType ().FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				m = null;
				foreach (MethodInfo c in s.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (c.Name == name && c.GetParameters ().Length == args.Length)
						m = c;
				methods[key] = m;
			}
			if (m == null)
				return false;
			object result = m.Invoke (s, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (result is IEnumerator)
				Start (s, (IEnumerator)result);
			return true;
		}

		/// <summary>Runs the body at once up to its first yield, then on scaled time.</summary>
		internal static void Start (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Step (r))
				routines.Add (r);
		}

		internal static void Repeat (MonoBehaviour owner, string name, float delay, float rate) {
			routines.Add (new Routine { owner = owner, invoke = name, rate = rate, at = time + delay });
		}

		static bool Step (Routine r) {
			if (!r.body.MoveNext ())
				return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = time + (wait != null ? wait.seconds : 0);
			return true;
		}
	}
}
