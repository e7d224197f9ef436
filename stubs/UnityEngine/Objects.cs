// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }

		// Unity's equality: a destroyed object equals null
		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o == null ? destroyed : o is Object x && this == x; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Engine.DestroyLater(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}
		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
		// the first live component of the type on an active object
		public static Object FindObjectOfType(Type type) {
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		// the active components of the type, in creation order
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (Component c in Engine.components)
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) found.Add(c);
			return found.ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, kept;
		internal Func<GameObject> prefab;   // set on a prefab template (Resources.Load)
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
		}
		internal GameObject(string name, Func<GameObject> build) { this.name = name; prefab = build; }

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		// old API: reads activeInHierarchy, sets only this object
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			if (self == value) return;
			self = value;
			Engine.RefreshTree(this);
		}
		public void SetActiveRecursively(bool value) {
			SetTree(this, value);
			Engine.RefreshTree(this);
		}
		static void SetTree(GameObject go, bool value) {
			go.self = value;
			foreach (Transform t in go.transform.children) SetTree(t.gameObject, value);
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (c is Transform t) transform = t;
			Engine.components.Add(c);
			if (c is MonoBehaviour m) Engine.Refresh(m);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type) {
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		// this object first, then its children; active objects only
		public Component GetComponentInChildren(Type type) {
			if (!activeInHierarchy) return null;
			Component c = GetComponent(type);
			foreach (Transform t in transform.children) if (c == null) c = t.gameObject.GetComponentInChildren(type);
			return c;
		}

		// old shortcuts
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// active objects only
		public static GameObject Find(string name) {
			// Only the name is compared, so a path such as "a/b" finds nothing; Unity's
			// GameObject.Find walks such a path through the hierarchy.
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) {
			// A tag no object carries gives null here, unlike Unity, which throws for a tag that
			// is not defined in the project.
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return go.guiText; } }
		public Renderer renderer { get { return go.renderer; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
	}

	public class Behaviour : Component {
		bool _enabled = true;
		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour m) Engine.Refresh(m);
			}
		}
	}

	// Awake, Start, Update, OnEnable, ... are found on the script by name (Engine.Send)
	public class MonoBehaviour : Behaviour {
		internal bool awoken, on, started;
		// runs to the first yield now, then one step per frame after Update
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine { }

	public class Transform : Component {
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// The rotation is a plain field that ignores the parent's, unlike Unity, where rotation is
		/// the world rotation and follows the parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		// keeps the world position, like Unity
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
				Engine.RefreshTree(gameObject);
			}
		}
		internal void Detach() { _parent?.children.Remove(this); _parent = null; }
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		// world position: the parents' positions added (their rotation and scale are not applied)
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}
		// a child by name, or a path "a/b"
		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}
}
