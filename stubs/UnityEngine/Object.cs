// A stand-in for the Unity engine: objects, components, transforms and prefabs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class Object {
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object equals null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object o && this == o;
		}

		public override int GetHashCode () {
			return id;
		}

		/// <summary>
		/// Only a GameObject can be copied here: a component passed as original leaves source null,
		/// whereas Unity clones that component's object and returns the copy's matching component.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject;
			GameObject copy = Copy(source, null, position - source.transform.position);
			copy.transform.rotation = rotation;
			return copy as T;
		}

		static GameObject Copy (GameObject source, Transform parent, Vector3 shift) {
			GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.tag = source.tag;
			go.SetActive(source.activeSelf);
			go.transform.position = source.transform.position + shift;
			go.transform.rotation = source.transform.rotation;
			go.transform.localScale = source.transform.localScale;
			go.transform.parent = parent;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component copy = c.Copy();
					copy.gameObject = go;
					go.components.Add(copy);
				}
			}
			foreach (Transform child in source.transform.children) {
				Copy(child.gameObject, go.transform, shift);
			}
			return go;
		}

		// Takes effect at the frame's end.
		public static void Destroy (Object obj) {
			Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Adding a component sends it no Awake or OnEnable here, whereas Unity calls Awake at
		/// once; the stub's first message to a script is Start from Engine.Step.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return null;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// An undefined tag gives an empty array in this stub, unlike Unity, which throws for a
			// tag that is not defined.
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}

		// Built-in components copy their settings.
		internal virtual Component Copy () {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) {
			Console.WriteLine(message);
		}

		// Public and [SerializeField] fields are copied; the others start as in a new script.
		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType());
			copy.enabled = enabled;
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsPublic || f.IsDefined(typeof(SerializeField))) {
						f.SetValue(copy, f.GetValue(this));
					}
				}
			}
			return copy;
		}
	}

	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// rotation is a plain field, so changing it neither turns nor moves the children, and
		/// localScale does not reach them either, unlike Unity's transform hierarchy.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Moving a transform moves its children with it.
		public Vector3 position {
			get { return worldPosition; }
			set { Shift(value - worldPosition); }
		}

		void Shift (Vector3 delta) {
			worldPosition = worldPosition + delta;
			foreach (Transform child in children) {
				child.Shift(delta);
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		// A direct child, active or not.
		public Transform Find (string name) {
			return children.Find(c => c.name == name);
		}

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}
	}
}
