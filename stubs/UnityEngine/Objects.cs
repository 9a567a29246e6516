// Stand-in for the Unity engine's objects: game objects in a hierarchy, their components and the
// engine's messages to scripts (Awake, OnEnable, Start, Update, OnDisable, OnDestroy, Invoke).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// False for null and for a destroyed object, as the engine's objects compare.
		/// </summary>
		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>
		/// Copies the game object with its children and components. References inside the copy
		/// point at the copies; the copy wakes when it is active.
		/// </summary>
		public static Object Instantiate(Object original) {
			var copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(null, copies);
			foreach (Component c in copies.Values.OfType<Component>()) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						if (value is Object o && copies.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
						else if (value is UnityEvent) f.SetValue(c, new UnityEvent());
					}
				}
			}
			if (copy.activeInHierarchy) copy.Propagate(true);
			return copy;
		}

		public static void Destroy(Object o) {
			GameObject g = (GameObject)o;
			if (g.activeInHierarchy) g.Propagate(false);
			g.transform.SetParent(null);
			g.Kill();
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Every live game object, in the order of creation; the frame loop runs through it.
		/// </summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour b) b.Activate(true);
			return c;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Propagate(value);
		}

		/// <summary>
		/// Sends the activation messages to this object and its active children.
		/// </summary>
		internal void Propagate(bool active) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Activate(active);
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.activeSelf) child.gameObject.Propagate(active);
		}

		internal void Kill() {
			foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>()) {
				if (b.awoken) b.Send("OnDestroy");
				b.CancelInvoke();
			}
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			all.Remove(this);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies) {
			var copy = new GameObject(name) { activeSelf = activeSelf };
			copy.components.Clear();
			copies[this] = copy;
			foreach (Component c in components) {
				Component cc = c.Copy(copy);
				copies[c] = cc;
				copy.components.Add(cc);
			}
			copy.transform = (Transform)copies[transform];
			copy.transform.SetParent(parent);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy(GameObject owner) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component {
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public void SetParent(Transform p) {
			bool was = gameObject.activeInHierarchy;
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
			if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
		}

		internal override Component Copy(GameObject owner) {
			var t = (Transform)base.Copy(owner);
			t.parent = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component {
		static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal bool awoken, started;

		internal void Activate(bool active) {
			if (active && !awoken) {
				awoken = true;
				Send("Awake");
			}
			if (awoken) Send(active ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// Calls the script's method of that name, private or inherited, if it has one.
		/// </summary>
		internal void Send(string message) {
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (m != null) {
					m.Invoke(this, null);
					return;
				}
			}
		}

		public void Invoke(string methodName, float time) {
			invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke() {
			invokes.RemoveAll(i => i.target == this);
		}

		/// <summary>
		/// The host's frame loop: Start for scripts that have not started, then Update, then the
		/// invokes that are due. The given keys are down for this frame alone.
		/// </summary>
		public static void Frame(float deltaTime, params KeyCode[] keysDown) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.keysDown = keysDown;
			List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in live)
				if (b && b.gameObject.activeInHierarchy) b.Send("Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(due);
				due.target.Send(due.method);
			}
			Input.keysDown = new KeyCode[0];
		}
	}
}
