// Stand-in for Unity: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform,
// with the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static int lastID;
		int instanceID = ++lastID;
		internal bool destroyed;
		public string name;

		public int GetInstanceID() { return instanceID; }

		// the copy that Instantiate makes
		internal virtual Object copy() {
			Object o = (Object)MemberwiseClone();
			o.instanceID = ++lastID;
			return o;
		}

		internal virtual void destroy() { destroyed = true; }

		public static Object Instantiate(Object original) {
			Object o = original.copy();
			o.name = original.name + "(Clone)";
			return o;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object o = Instantiate(original);
			GameObject go = o as GameObject;
			if (go != null) {
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return o;
		}

		/// <summary>
		/// Destruction is immediate here: the object counts as null and leaves the scene at once.
		/// Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) { obj.destroy(); }

		// the components of type T on the active GameObjects of the scene
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in Host.scene) {
				if (go.activeSelf) {
					foreach (Component c in go.components) {
						if (c is T t) { found.Add(t); }
					}
				}
			}
			return found.ToArray();
		}

		// as in Unity, a destroyed object counts as null and false
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (!a || !b) { return !a && !b; }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return instanceID; }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		// an asset (inScene false) is not part of the scene until it is instantiated
		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) { Host.scene.Add(this); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && activeSelf) { Host.send(m, "Awake"); }
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T t) { return t; }
			}
			return null;
		}

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Only an exact name matches here, while Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Host.scene) {
				if (go.activeSelf && go.name == name) { return go; }
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// A tag that is not defined just finds nothing here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.scene) {
				if (go.activeSelf && go.tag == tag) { found.Add(go); }
			}
			return found.ToArray();
		}

		/// <summary>
		/// Only the name, tag and scale are copied; Unity's Instantiate also clones the components
		/// and children.
		/// </summary>
		internal override Object copy() {
			GameObject go = new GameObject(name);
			go.tag = tag;
			go.transform.localScale = transform.localScale;
			return go;
		}

		internal override void destroy() {
			base.destroy();
			foreach (Component c in components) { c.destroyed = true; }
			Host.scene.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		// Unity 4's shortcut to the Renderer
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal override void destroy() {
			base.destroy();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		// moves along the transform's own axes, as Unity's Translate does by default
		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
