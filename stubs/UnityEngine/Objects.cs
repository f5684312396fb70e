// Stand-in for the Unity engine (not the engine): objects, components and transforms as the game's
// scripts use them, done plainly. Host.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object {
		string objName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		// A destroyed object equals null and is false, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool liveA = a, liveB = b;
			return liveA && liveB ? ReferenceEquals(a, b) : liveA == liveB;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object CloneRaw() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Clones the object with its children and components; given a component, returns the
		/// clone's component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Host.Clone(source, position, rotation);
			if (original is GameObject) return clone;
			return clone.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Removes a component or an object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy {
			get { return active && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components)
				if (c is T found && c) return found;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			foreach (GameObject g in Host.objects)
				if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		static bool Deliver(GameObject go, string methodName) {
			bool taken = false;
			foreach (Component c in go.components.ToArray())
				if (c && Host.Call(c, methodName)) taken = true;
			return taken;
		}

		/// <summary>
		/// Calls the method on every component of this object.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!Deliver(gameObject, methodName) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>
		/// Calls the method on this object, then on each of its parents.
		/// </summary>
		public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool taken = false;
			for (Transform t = transform; t != null; t = t.parent)
				taken |= Deliver(t.gameObject, methodName);
			if (!taken && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) {
			Host.timers.Add(new Host.Timer { owner = this, due = Host.time + time, name = methodName });
		}

		public void CancelInvoke(string methodName) {
			Host.timers.RemoveAll(t => t.owner == this && t.routine == null && t.name == methodName);
		}

		/// <summary>
		/// Returns nothing in this stub, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(string methodName) {
			IEnumerator routine = Host.Run(Host.Find(GetType(), methodName), this) as IEnumerator;
			if (routine != null) Host.Step(new Host.Timer { owner = this, name = methodName, routine = routine });
		}

		public void StartCoroutine(IEnumerator routine) {
			Host.Step(new Host.Timer { owner = this, routine = routine });
		}

		public void StopCoroutine(string methodName) {
			Host.timers.RemoveAll(t => t.owner == this && t.routine != null && t.name == methodName);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale {
			get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		/// <summary>
		/// Turns about the object's own axes.
		/// </summary>
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

		internal Vector3 TransformPoint(Vector3 p) {
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint(Vector3 p) {
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			Vector3 q = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}
	}

	/// <summary>
	/// A box of unit size, scaled by its object's world scale, centred on it and turned with it.
	/// </summary>
	public class Collider : Component {
		public bool enabled = true;
	}

	public class Texture : Object {
		public int width, height;
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}

	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material(string name) { this.name = name; }
		/// <summary>
		/// The property name is ignored in this stub, and the offset always goes to
		/// mainTextureOffset. Unity sets the offset of the named texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component {
		Material current;
		bool own;

		/// <summary>
		/// What the scene gave; material makes this renderer's own copy of it on first use.
		/// </summary>
		public Material sharedMaterial { get { return current; } set { current = value; own = false; } }

		public Material material {
			get {
				if (!own && current != null) current = (Material)current.CloneRaw();
				own = true;
				return current;
			}
			set { current = value; own = true; }
		}
	}

	public class GUISkin : Object {
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Only logs the source's name in this stub; Unity plays its audio clip.
		/// </summary>
		public void Play() { Debug.Log("AudioSource.Play: " + name); }
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The field of view is fixed at 60 degrees vertical in this stub. Unity's Camera has a
		/// settable fieldOfView, which starts at 60.
		/// </summary>
		static readonly float tan = (float)Math.Tan(Math.PI / 6);
		float? fixedAspect;

		public float aspect {
			get { return fixedAspect ?? (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		/// <summary>
		/// The camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
			}
		}

		/// <summary>
		/// Perspective with a 60 degree vertical field of view, looking along the camera's forward.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 d = new Vector3((p.x / Screen.width * 2f - 1f) * tan * aspect, (p.y / Screen.height * 2f - 1f) * tan, 1f);
			return new Ray(transform.position, transform.rotation * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / l.z / (tan * aspect) + 1f) / 2f * Screen.width, (l.y / l.z / tan + 1f) / 2f * Screen.height, l.z);
		}
	}
}
