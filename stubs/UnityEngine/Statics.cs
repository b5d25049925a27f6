// Stand-in for the game engine's static services (not the engine itself): time, input, screen,
// scene loading, saved settings and the log. What a device would supply, the host sets here.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		/// <summary>The frame's time times timeScale, set by Engine.Frame.</summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static bool[] mouseButtonDown, mouseButton, mouseButtonUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static readonly List<Touch> touches = new List<Touch> ();

		internal static void Reset () {
			axes.Clear ();
			mouseButtonDown = new bool[3];
			mouseButton = new bool[3];
			mouseButtonUp = new bool[3];
			mousePosition = acceleration = new Vector3 ();
			touches.Clear ();
		}

		static Input () {
			Reset ();
		}

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static bool GetMouseButtonDown (int button) { return mouseButtonDown[button]; }
		public static bool GetMouseButton (int button) { return mouseButton[button]; }
		public static bool GetMouseButtonUp (int button) { return mouseButtonUp[button]; }
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
	}

	public enum ScreenOrientation {
		Portrait,
		Landscape
	}

	public enum RuntimePlatform {
		Android,
		OSXEditor,
		WindowsEditor
	}

	public static class Application {
		/// <summary>Set by the host: a device by default, so the scripts read touches.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		/// <summary>The running scene is torn down at the end of the frame and the named one built.</summary>
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}

		public static void LoadLevel (int index) {
			LoadLevel (Engine.levels[index]);
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Debug {
		/// <summary>The engine's log goes to standard error.</summary>
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	/// <summary>Nothing is drawn: no renderer is rebuilt.</summary>
	public static class GUI {
		public static int depth;

		public static void DrawTexture (Rect position, Texture image) {
		}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) {
		}
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
