// A plain stand-in of the Unity engine: the members that src/ calls and the few that the host in example/ needs.
// No physics simulation and no rendering: a body moves only where a script or the host sets it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		bool destroyed;

		public static void Destroy (Object obj) {
			// Sets a flag at once, where Unity destroys at the end of the frame; a destroyed
			// component here still tests true while its GameObject lives, unlike in Unity.
			obj.destroyed = true;
		}

		// A destroyed object, or a component of one, tests false, as in the engine.
		public static implicit operator bool (Object obj) {
			return obj is not null && !((obj as Component)?.gameObject ?? obj).destroyed;
		}
	}

	public class GameObject : Object {
		public string tag;
		public int layer;
		public Transform transform = new Transform ();
		List<Component> components = new List<Component> ();

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			if (!this) {
				// Unity throws MissingReferenceException here instead.
				throw new InvalidOperationException ("The object has been destroyed");
			}
			return components.OfType<T> ().FirstOrDefault ();
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			// Only adds the parent's offset, whereas Unity's position also applies the parents'
			// rotation and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Animator : Component {
		Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		float[] layerWeights = new float[2];

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}

		public bool GetBool (string name) {
			return parameters.GetValueOrDefault (name);
		}

		public void SetTrigger (string name) {
			// The trigger stays true until ResetTrigger, whereas Unity clears it once a transition
			// consumes it.
			SetBool (name, true);
		}

		public void ResetTrigger (string name) {
			SetBool (name, false);
		}

		public void SetLayerWeight (int layerIndex, float weight) {
			layerWeights[layerIndex] = weight;
		}

		public float GetLayerWeight (int layerIndex) {
			return layerWeights[layerIndex];
		}
	}

	// A box of the given size around its object's position.
	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Sprite : Object {
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int (LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask (int value) {
			return new LayerMask { value = value };
		}
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 a, float d) {
			return new Vector2 (a.x * d, a.y * d);
		}

		public static Vector2 operator - (Vector2 a) {
			return new Vector2 (-a.x, -a.y);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return a + b * -1;
		}
	}

	public static class Physics2D {
		// The live colliders of the loaded scene, which the host registers.
		public static List<Collider2D> colliders = new List<Collider2D> ();

		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			foreach (var collider in colliders) {
				Vector2 centre = collider.transform.position;
				float dx = Math.Max (Math.Abs (point.x - centre.x) - collider.size.x / 2, 0);
				float dy = Math.Max (Math.Abs (point.y - centre.y) - collider.size.y / 2, 0);
				if (collider && (layerMask & 1 << collider.gameObject.layer) != 0 && dx * dx + dy * dy <= radius * radius) {
					return collider;
				}
			}
			return null;
		}
	}

	public static class Time {
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public enum KeyCode { None, Space }

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
	}

	// What went down in the current frame, which the host sets.
	public static class Input {
		public static KeyCode keyDown;
		public static bool mouseButtonDown;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown (KeyCode key) {
			// Only one key can be down per frame here, unlike Unity.
			return key == keyDown;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}

		public static Touch GetTouch (int index) {
			return touches[index];
		}
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single }

	public static class SceneManager {
		// The scene asked for, which the host loads at the end of the frame.
		public static string sceneToLoad;

		public static void LoadScene (string sceneName) {
			sceneToLoad = sceneName;
		}

		public static void LoadScene (string sceneName, LoadSceneMode mode) {
			LoadScene (sceneName);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
	}

	public class Text : Component {
		public string text;
	}
}
