// Part of the stand-in for the Unity engine (not Unity itself): objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		internal readonly int id = Engine.NextId();

		public virtual string name { get; set; }

		internal virtual bool IsGone => destroyed;

		public static void Destroy(Object obj) {
			Engine.Destroy(obj);
		}

		public static T Instantiate<T>(T original) where T : Object {
			return Engine.Instantiate(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.Instantiate(original, position, rotation);
		}

		public static void DontDestroyOnLoad(Object target) {
			Engine.Keep(target);
		}

		static bool IsNull(Object o) {
			return (object)o == null || o.IsGone;
		}

		//A destroyed object equals null and converts to false, as in Unity
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return id;
		}
	}

	public class GameObject : Object {
		bool active = true;
		internal bool prefab, kept, asleep;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when setting a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf => active;
		//While a load unloads it, its scene is no longer loaded, as its objects' OnDestroy sees in Unity
		public Scene scene => new Scene { name = kept ? "DontDestroyOnLoad" : Engine.sceneName, unloading = !kept && Engine.unloading };
		public bool activeInHierarchy => active && ((object)transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);
		internal bool IsPrefab => prefab || ((object)transform.parentT != null && transform.parentT.gameObject.IsPrefab);

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool register) {
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (register) {
				Engine.Register(this);
			}
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy != was) {
				Engine.ActiveChanged(this, !was);
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(need.m_Type0) == null) {
					AddComponent(need.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public T[] GetComponents<T>() where T : Component {
			return components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => (T)c).ToArray();
		}

		public Component GetComponentInChildren(Type type) {
			if (!activeInHierarchy) {
				return null;
			}
			Component found = GetComponent(type);
			foreach (Transform child in transform.children) {
				found = found ?? child.gameObject.GetComponentInChildren(type);
			}
			return found;
		}

		public static GameObject Find(string name) {
			return Engine.Found().Find(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.Found().Find(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.Found().FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		internal override bool IsGone => destroyed || go.destroyed;

		public T GetComponent<T>() where T : Component {
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return go.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component {
			return go.GetComponents<T>();
		}

		public Component GetComponentInChildren(Type type) {
			return go.GetComponentInChildren(type);
		}
	}

	public class Behaviour : Component {
		internal bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					Engine.EnabledChanged(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	//Positions are kept relative to the parent (children move with it); rotation and scale are the object's own
	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 scale = Vector3.one;

		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 position {
			// Only the parent's position is added here; Unity also applies the parent's rotation
			// and scale to localPosition.
			get { return (object)parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = (object)parentT == null ? value : value - parentT.position; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform parent {
			get { return parentT; }
			set {
				Vector3 world = position;
				if ((object)parentT != null) {
					parentT.children.Remove(this);
				}
				parentT = value;
				if ((object)value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
