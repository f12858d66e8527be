// Stands in for the Unity engine: the scene's objects, their hierarchy and their components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object {
		public string name;
		public HideFlags hideFlags;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object) o != null && !o.destroyed; }

		/// <summary>The object leaves at the end of the frame; a component leaves its object.</summary>
		public static void Destroy(Object o) {
			if ((object) o != null) Engine.destroying.Add(o);
		}

		/// <summary>
		/// Only a GameObject can be passed: a component fails the cast here, whereas Unity clones
		/// the component's whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject copy = ((GameObject) original).Copy();
			copy.name = original.name + "(Clone)";
			copy.Wake();
			return copy;
		}

		public static T[] FindObjectsOfType<T>() {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			}
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Wake();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() {
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// Names are compared whole, while Unity also accepts a path with slashes here.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Runs Awake once on each behaviour of the hierarchy, once it is active.</summary>
		internal void Wake() {
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
				behaviour.awoken = true;
				behaviour.Send("Awake");
			}
			foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
		}

		internal GameObject Copy() {
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform))) {
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy().transform.SetParent(copy.transform, false);
			return copy;
		}

		/// <summary>Takes the hierarchy out of the scene; destroyed, its objects also convert to false.</summary>
		internal void Leave(bool destroy) {
			Engine.objects.Remove(this);
			if (destroy) {
				destroyed = true;
				components.ForEach(c => c.destroyed = true);
			}
			foreach (Transform child in transform.children) child.gameObject.Leave(destroy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>A copy of the fields; a behaviour's copy gets its own Awake and Start.</summary>
		internal Component Clone() {
			Component clone = (Component) MemberwiseClone();
			MonoBehaviour behaviour = clone as MonoBehaviour;
			if (behaviour != null) behaviour.awoken = behaviour.started = false;
			return clone;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// World position is the parent's position plus localPosition, ignoring the parent's
		/// localScale, unlike Unity, which scales (and rotates) the local offset by its parents.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays) {
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays) position = world;
		}

		public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Fixed axes, as this stub has no rotation, while Unity derives right and up from the
		/// transform's rotation.
		/// </summary>
		public Vector3 right { get { return new Vector3(1, 0, 0); } }
		public Vector3 up { get { return new Vector3(0, 1, 0); } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		/// <summary>Calls the parameterless method of that name, private or not, of the most derived class that has one.</summary>
		internal void Send(string message) {
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) {
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		public void StartCoroutine(System.Collections.IEnumerator routine) {
			Engine.Routine coroutine = new Engine.Routine { owner = this, body = routine };
			if (coroutine.Step()) Engine.routines.Add(coroutine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Engine.time + time, rate = repeatRate });
		}
	}
}
