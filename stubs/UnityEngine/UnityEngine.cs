// Stand-in for the Unity engine: only the members that src/ and example/ call, doing plain work.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Unlike Unity, which copies the whole GameObject with its components and children, this
		/// stub clones only the given component onto a new GameObject holding a fresh Transform.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component copy = (Component)original.MemberwiseClone();
			copy.gameObject = new GameObject(copy.gameObject.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.gameObject.m_components.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object {
		public List<Component> m_components = new List<Component>();
		public Transform transform;
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T GetComponent<T>() where T : Component {
			return (T)m_components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform.m_children)
				if (found == null) found = child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public List<Transform> m_children = new List<Transform>();
		public Transform parent { set { value.m_children.Add(this); } }
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour {}
	public class Camera : Behaviour {}
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Renderer : Component { public Material material = new Material(); }
	public class Material { public Color color; }
	public class Collider : Component {}
	public class Collision { public GameObject gameObject; }
	public class ParticleEmitter : Component { public bool emit; }
	public struct SoftJointLimit { public float limit; }

	public class ConfigurableJoint : Component {
		public SoftJointLimit lowAngularXLimit, highAngularXLimit, angularZLimit;
		public Quaternion targetRotation;
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red = new Color { r = 1, a = 1 };
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public void Normalize() {
			float length = (float)Math.Sqrt(x * x + y * y + z * z);
			if (length > 0) this = (1 / length) * this;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(d * a.x, d * a.y, d * a.z); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public static class Mathf {
		public const float Deg2Rad = (float)Math.PI / 180;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	/// <summary>
	/// A fixed step here, whereas Unity's deltaTime measures each frame's real duration.
	/// </summary>
	public static class Time { public const float deltaTime = 1f / 60; }
	public static class Screen { public static bool showCursor = true; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class Input {
		public static Dictionary<string, float> m_axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) { return m_axes[axisName]; }
	}

	public static class Application {
		public static string loadedLevelName;
		/// <summary>
		/// Only records the name, where Unity replaces the loaded scene.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}
}
