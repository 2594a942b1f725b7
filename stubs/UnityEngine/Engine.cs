// Stand-in for Unity: time, logging, assets, saved settings, rendering, sound and GUI, with the
// members that the game's scripts call. Nothing is drawn or heard: GUI.Label records what it was
// given in Host.drawn, and AudioSource.Play marks the source as playing.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		// the frame's length times timeScale
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources {
		// a blank placeholder of the asked type under that name; a GameObject when no type is asked
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static Object Load(string path, Type systemTypeInstance) {
			Object o = systemTypeInstance == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(systemTypeInstance);
			o.name = path;
			return o;
		}
	}

	// kept in memory for the run
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		int width;
		Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void Apply() { }
	}

	public class Material : Object {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }

		internal override Object copy() {
			Material m = (Material)base.copy();
			m.offsets = new Dictionary<string, Vector2>(offsets);
			return m;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public class Camera : Behaviour { }

	public class LensFlare : Behaviour { }

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		public static int depth;

		public static void Label(Rect position, Texture image, GUIStyle style) { Host.drawn.Add(image); }
	}
}
