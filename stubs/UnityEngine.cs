// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and coroutines
// as the game's scripts call them. Host.cs does the part of a Unity player that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string nameField;
		// A component's name is its GameObject's, as in Unity.
		public string name {
			get { return this is Component c ? c.gameObject.name : nameField; }
			set { if (this is Component c) c.gameObject.name = value; else nameField = value; }
		}
		internal bool destroyed;

		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		// As in Unity, a destroyed object compares equal to null and tests false.
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (IsNull(obj)) return;
			if (t > 0f) Host.DestroyLater(obj, t);
			else Host.DestroyNow(obj);
		}
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
		public static Object Instantiate(Object original, Transform parent) {
			return Host.Instantiate((GameObject)original, parent);
		}
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Host.Live().SelectMany(go => go.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeField = true;
		internal bool kept;
		internal Func<GameObject> builder;	// set on prefabs: Instantiate builds a fresh copy

		public GameObject() : this("GameObject") {}
		public GameObject(string name) : this(name, true) {}
		internal GameObject(string name, bool live) {
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			if (live) Host.Created(this);
		}

		public static GameObject Find(string name) {
			return Host.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy {
			get { return !destroyed && activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (value == activeField) return;
			bool was = activeInHierarchy;
			activeField = value;
			if (Host.building > 0) return;
			if (!was && activeInHierarchy) Host.Activate(this);
			else if (was && !activeInHierarchy) Host.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (Host.building == 0 && activeInHierarchy) Host.Wake(c);
			return c;
		}
		public T GetComponent<T>() {
			return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (!c.destroyed) received |= Host.Send(c, methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentField; }
			set {
				if (parentField != null) parentField.children.Remove(this);
				parentField = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform root { get { return parentField == null ? this : parentField.root; } }
		public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
		// World position; the stand-in keeps no rotation or scale in it.
		public Vector3 position {
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}
	}

	public class Behaviour : Component {
		bool enabledField = true;
		public bool enabled {
			get { return enabledField; }
			set {
				if (value == enabledField) return;
				enabledField = value;
				if (awoken && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction {
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal string methodName;
		internal double resumeAt;
		internal long resumeFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour {
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) {
			IEnumerator routine = (IEnumerator)Host.Find(GetType(), methodName, 0).Invoke(this, null);
			return StartCoroutine(routine, methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Host.Step(co);	// runs at once up to its first yield, as in Unity
			return co;
		}
		public void StopCoroutine(string methodName) {
			foreach (Coroutine co in coroutines.Where(c => c.methodName == methodName)) co.done = true;
		}
		public void StopAllCoroutines() {
			foreach (Coroutine co in coroutines) co.done = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute {}
}
