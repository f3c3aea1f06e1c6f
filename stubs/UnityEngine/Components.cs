// Stand-in for Unity's built-in components that the scripts use: physics bodies and contacts,
// cameras, renderers, sound, canvases, UI graphics and pointer events. The physics has no shapes:
// a body moves by its velocity and slows by its drag, and contacts are handed in by the host.
using System;
using System.Linq;

namespace UnityEngine {

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag;
		public float angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		Vector3 force;

		/// <summary>A force for the next physics step, on a mass of 1.</summary>
		public void AddForce (Vector3 force) { this.force = this.force + force; }

		internal void Step (float deltaTime) {
			velocity = constraints == RigidbodyConstraints.FreezeAll ? new Vector3(0, 0, 0) : (velocity + force * deltaTime) * Math.Max(0, 1 - drag * deltaTime);
			force = new Vector3(0, 0, 0);
			transform.position = transform.position + velocity * deltaTime;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class SphereCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject { get; private set; }
		internal Collision (GameObject other) { gameObject = other; }
	}

	public class Camera : Behaviour {
		public float aspect;
		public float fieldOfView = 60;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get { GameObject g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(); return g == null ? null : g.GetComponent<Camera>(); }
		}
	}

	public class Material {
		public Color32 color;
	}

	public class Renderer : Component {
		Material own;

		/// <summary>This renderer's own material, so setting its colour tints this object alone.</summary>
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class AudioSource : Behaviour {
		public bool mute;
	}

	public class Canvas : Behaviour {
		public Camera worldCamera;
	}

	public class CanvasGroup : Component {
		public float alpha = 1;
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Color32 color = new Color32(255, 255, 255, 255);
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
		public Vector2 position;
	}

	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
	public interface IDragHandler { void OnDrag (PointerEventData eventData); }
}
