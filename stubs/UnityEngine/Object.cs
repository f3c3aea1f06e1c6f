// Stand-in for the Unity engine's object model (not the engine): named objects with a tag, an active
// flag, a parent and children, and components; the frame loop that drives them is in Engine.cs.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>The object goes at the end of the frame, with its children.</summary>
		public static void Destroy (Object obj) {
			Engine.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}

		/// <summary>Keeps the object's root, with all below it, when another scene loads.</summary>
		public static void DontDestroyOnLoad (Object target) {
			Transform t = (target as GameObject ?? ((Component)target).gameObject).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			all.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) Engine.scripts.Add(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public void SetActive (bool value) { active = value; }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find (string name) {
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Active objects with the tag, in the order they were made.</summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Rotation is not inherited, so local and world rotation are the same.</summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		/// <summary>World position: the parent's plus the local one.</summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>A direct child by name, inactive ones too.</summary>
		public Transform Find (string name) {
			return children.Find(c => c.gameObject.name == name);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) { Debug.Log(message); }
	}
}
