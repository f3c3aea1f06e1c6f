// Stand-in for the Unity engine's player loop (not the engine): the host registers scenes, boots one
// and runs frames; scripts get Awake, Start, FixedUpdate, OnCollisionEnter, Update and
// OnApplicationQuit, found by name as Unity does, in the order the scripts were made.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>Builders of the scenes, by name; a builder makes the scene's objects.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool running { get; private set; }
		/// <summary>A scene was built and its scripts start in the next frame.</summary>
		public static bool loading { get; private set; }
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly List<GameObject[]> contacts = new List<GameObject[]>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string sceneToLoad;
		internal static bool quitting;

		/// <summary>Starts afresh: no objects, PlayerPrefs read from the file, the scene built.</summary>
		public static void Boot (string playerPrefsFile, string scene) {
			GameObject.all.Clear();
			scripts.Clear();
			contacts.Clear();
			keysDown.Clear();
			quitting = false;
			running = true;
			PlayerPrefs.Load(playerPrefsFile);
			Load(scene);
		}

		/// <summary>A key pressed for the next frame.</summary>
		public static void PressKey (KeyCode key) { keysDown.Add(key); }

		/// <summary>Two objects that touch in the next frame's physics step.</summary>
		public static void Contact (GameObject a, GameObject b) { contacts.Add(new[] { a, b }); }

		public static void Frame () {
			foreach (MonoBehaviour script in Live()) {
				if (!script.awoken) Awake(script);
				if (!script.started) {
					script.started = true;
					Send(script, "Start");
				}
			}
			loading = false;
			foreach (MonoBehaviour script in Live()) Send(script, "FixedUpdate");

			foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy).ToList()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body != null) body.Step(Time.deltaTime);
			}
			foreach (GameObject[] pair in contacts) {
				if (Touches(pair[0]) && Touches(pair[1])) {
					Collide(pair[0], pair[1]);
					Collide(pair[1], pair[0]);
				}
			}
			contacts.Clear();

			foreach (MonoBehaviour script in Live()) Send(script, "Update");
			keysDown.Clear();

			if (sceneToLoad != null) {
				foreach (GameObject g in GameObject.all.ToList()) {
					if (g.transform.parent == null && !g.kept) Remove(g);
				}
				Load(sceneToLoad);
			}
			foreach (GameObject g in destroyed.ToList()) Remove(g);
			destroyed.Clear();

			if (quitting && running) {
				foreach (MonoBehaviour script in Live()) Send(script, "OnApplicationQuit");
				PlayerPrefs.Save();
				running = false;
			}
		}

		static void Load (string scene) {
			sceneToLoad = null;
			loading = true;
			scenes[scene]();
			foreach (MonoBehaviour script in scripts.ToList()) {
				if (!script.awoken && script.gameObject.activeInHierarchy) Awake(script);
			}
		}

		static void Remove (GameObject g) {
			foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
			GameObject.all.Remove(g);
			scripts.RemoveAll(s => s.gameObject == g);
		}

		static List<MonoBehaviour> Live () {
			return scripts.Where(s => s.enabled && s.gameObject.activeInHierarchy).ToList();
		}

		static bool Touches (GameObject g) {
			Collider collider = g.GetComponent<Collider>();
			return GameObject.all.Contains(g) && g.activeInHierarchy && (collider == null || collider.enabled);
		}

		static void Collide (GameObject g, GameObject other) {
			foreach (MonoBehaviour script in Live().Where(s => s.gameObject == g)) {
				Send(script, "OnCollisionEnter", new Collision(other));
			}
		}

		static void Awake (MonoBehaviour script) {
			script.awoken = true;
			Send(script, "Awake");
		}

		static void Send (MonoBehaviour script, string message, params object[] args) {
			(Type, string) key = (script.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method != null) method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Application {
		/// <summary>The run ends after this frame, with OnApplicationQuit sent once.</summary>
		public static void Quit () { Engine.quitting = true; }

		public static void OpenURL (string url) { Debug.Log("Opening " + url); }
	}

	public static class Time {
		/// <summary>Every frame is one fixed step of 1/50 s, as Unity's default physics step.</summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>Acts at the end of the frame: all but the kept objects go, then the scene is built.</summary>
		public static void LoadScene (string sceneName) { Engine.sceneToLoad = sceneName; }
	}
}
