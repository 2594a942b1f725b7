// Stand-in for Unity: the host's part. Unity calls Awake when a script is added, Start before its
// first Update, then Update, LateUpdate and OnGUI each frame for every active, enabled script.
// Here Step runs one frame and Clear empties the scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Host {
		internal static List<GameObject> scene = new List<GameObject>();
		// what GUI.Label was given this frame
		public static List<Texture> drawn = new List<Texture>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Step(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.unscaledDeltaTime = seconds;
			drawn.Clear();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in scene) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour m) { scripts.Add(m); }
				}
			}
			foreach (MonoBehaviour m in scripts) {
				if (!m.started && live(m)) {
					m.started = true;
					send(m, "Start");
				}
			}
			foreach (string message in new string[] { "Update", "LateUpdate", "OnGUI" }) {
				foreach (MonoBehaviour m in scripts) {
					if (m.started && live(m)) { send(m, message); }
				}
			}
		}

		public static void Clear() {
			foreach (GameObject go in scene.ToArray()) { Object.Destroy(go); }
		}

		static bool live(MonoBehaviour m) { return m && m.enabled && m.gameObject.activeSelf; }

		internal static void send(MonoBehaviour m, string message) {
			Type t = m.GetType();
			if (!messages.TryGetValue((t, message), out MethodInfo mi)) {
				mi = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[(t, message)] = mi;
			}
			try {
				mi?.Invoke(m, null);
			}
			catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
