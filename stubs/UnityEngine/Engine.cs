// A stand-in for the Unity engine: the frame, time, input, random numbers, saved settings and levels.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static int frameCount;

		// Takes an object and its children out of the scene, to be copied by Instantiate.
		public static void Prefab (GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform.children) {
				Prefab(child.gameObject);
			}
		}

		public static void Step () {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Send(mb, "Start", null);
				}
			}
			if (Time.timeScale > 0) {
				// FixedUpdate and physics run exactly once per stepped frame while timeScale is
				// above 0, whereas Unity runs them on a fixed-time clock, which may give zero or
				// several runs in one frame.
				Each("FixedUpdate");
				Physics2D.Step();
			}
			Each("Update");
			foreach (Object obj in doomed.ToArray()) {
				Remove(obj);
			}
			doomed.Clear();
			if (Application.pending >= 0) {
				Clear();
				Application.Build();
			}
			Time.time += Time.deltaTime;
			frameCount++;
			Input.EndFrame();
		}

		public static void Reset () {
			Clear();
			Application.levels.Clear();
			Application.pending = -1;
			Time.time = 0;
			Time.timeScale = 1;
			frameCount = 0;
			Input.Reset();
		}

		static void Clear () {
			foreach (GameObject go in objects.ToArray()) {
				Remove(go);
			}
			doomed.Clear();
			Physics2D.contacts.Clear();
		}

		static void Remove (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject go) {
				objects.Remove(go);
				go.transform.parent = null;
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
				foreach (Transform child in go.transform.children.ToArray()) {
					Remove(child.gameObject);
				}
			} else if (obj is Component c) {
				c.gameObject.components.Remove(c);
			}
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour mb) {
						all.Add(mb);
					}
				}
			}
			return all;
		}

		static void Each (string message) {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) {
					Send(mb, message, null);
				}
			}
		}

		// Sends a message to every script on the object.
		internal static void Send (GameObject go, string message, object value) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour mb) {
					Send(mb, message, value);
				}
			}
		}

		// Finds the method by name, whatever its access; passes the value where it takes one.
		static void Send (MonoBehaviour mb, string message, object value) {
			(Type, string) key = (mb.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				m = methods[key] = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m != null) {
				object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
				m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public static class Time {
		public static float time;
		public static float timeScale = 1;

		public static float deltaTime {
			// This is a fixed 0.02 seconds per frame scaled by timeScale, where Unity measures
			// each frame's real time; after 50 steps at timeScale 1, Time.time is about 1.
			get { return 0.02f * timeScale; }
		}
	}

	public enum KeyCode {
		A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, Escape, Return,
		KeypadPlus, KeypadMinus, KeypadMultiply, Keypad7, Keypad8, Equals, Minus
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey (KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains(key);
		}

		// The host holds or releases a key.
		public static void SetKey (KeyCode key, bool pressed) {
			if (pressed && held.Add(key)) {
				down.Add(key);
			} else if (!pressed) {
				held.Remove(key);
			}
		}

		internal static void EndFrame () {
			down.Clear();
		}

		internal static void Reset () {
			held.Clear();
			down.Clear();
		}
	}

	public static class Random {
		/// <summary>
		/// The stub uses System.Random, so a given seed yields a different sequence than in Unity.
		/// </summary>
		static System.Random generator = new System.Random();

		public static void InitState (int seed) {
			generator = new System.Random(seed);
		}

		public static float value {
			get { return (float)generator.NextDouble(); }
		}

		// max is left out.
		public static int Range (int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		/// <summary>
		/// Only integer settings exist here; Unity also stores floats and strings.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear();
		}
	}

	public static class Application {
		internal static List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static int pending = -1;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }

		// The host lists the levels in build order.
		public static void AddLevel (string name, Action build) {
			levels.Add((name, build));
		}

		// Done at the frame's end.
		public static void LoadLevel (int index) {
			if (index < 0 || index >= levels.Count) {
				throw new ArgumentException("No level " + index);
			}
			pending = index;
		}

		public static void LoadLevel (string name) {
			int index = levels.FindIndex(l => l.name == name);
			if (index < 0) {
				throw new ArgumentException("No level named " + name);
			}
			pending = index;
		}

		internal static void Build () {
			loadedLevel = pending;
			loadedLevelName = levels[pending].name;
			pending = -1;
			levels[loadedLevel].build();
		}
	}
}
