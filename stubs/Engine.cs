// Stand-in for the Unity engine: objects, components, the frame loop, coroutines and scenes, enough to run the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? (object)a == (object)b : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static void Destroy(Object o) { if (o) Engine.doomed.Add(o); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] types) {
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (var t in types)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Activating only runs Awake for components that have not had it yet. Unlike Unity, no
		/// OnEnable or OnDisable is sent, and deactivating sends nothing at all.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
			Engine.AwakeAll();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string type) { return AddComponent(typeof(Object).Assembly.GetTypes().First(t => t.Name == type)); }
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.AwakeAll();
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponentsInChildren<T>() where T : Component {
			if (!activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage(string method, object value) {
			if (!Engine.Send(this, method, value)) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			var r = new Routine { owner = this, body = routine, frame = Time.frameCount };
			if (r.Resume()) Engine.routines.Add(r);
			return new Coroutine();
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
			set { localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Matrix4x4 localToWorldMatrix {
			get {
				var m = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent == null ? m : parent.localToWorldMatrix * m;
			}
		}
		public Matrix4x4 worldToLocalMatrix {
			get {
				var s = localScale;
				var m = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1 / s.x, 1 / s.y, 1 / s.z))
					* Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(localRotation), Vector3.one)
					* Matrix4x4.TRS(-localPosition, Quaternion.identity, Vector3.one);
				return parent == null ? m : m * parent.worldToLocalMatrix;
			}
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class RectTransform : Transform {
		public Vector3 anchoredPosition3D;
		public Vector2 anchoredPosition {
			get { return anchoredPosition3D; }
			set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	/// <summary>
	/// An empty marker. A routine that yields one waits a single frame here, not until the started
	/// coroutine ends as in Unity, because Step waits only on WaitForSeconds and AsyncOperation.
	/// </summary>
	public sealed class Coroutine { }

	class Routine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal int frame;
		float until;

		// Runs the body to its next yield; false once it has ended.
		internal bool Resume() {
			if (!body.MoveNext()) return false;
			var wait = body.Current as WaitForSeconds;
			until = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}

		// Called once a frame after Update; false once the routine is over or its owner is gone.
		internal bool Step() {
			if (!owner || !owner.gameObject.activeInHierarchy) return false;
			if (frame == Time.frameCount || Time.time < until) return true;
			var op = body.Current as AsyncOperation;
			return op != null && !op.isDone || Resume();
		}
	}

	// The host's side of the engine: the scenes in build order, the live objects, and one frame at a time.
	public static class Engine {
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static int pending = -1;
		static AsyncOperation pendingOperation;

		internal static AsyncOperation Request(object level) {
			int index = level is int ? ((int)level < scenes.Count ? (int)level : -1) : scenes.FindIndex(s => s.Key == (string)level);
			var operation = new AsyncOperation();
			if (index < 0) {
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return operation;
			}
			pending = index;
			pendingOperation = operation;
			return operation;
		}

		// Opens a scene at once, as the editor does.
		public static void Open(object level) {
			Request(level);
			if (pending >= 0) Load();
		}

		static void Load() {
			int index = pending;
			pending = -1;
			foreach (var o in objects.ToArray()) Kill(o);
			routines.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			building = true;
			try {
				scenes[index].Value();
			} finally {
				building = false;
			}
			AwakeAll();
			pendingOperation.isDone = true;
		}

		public static void Frame() {
			foreach (var c in Live(false)) {
				c.started = true;
				var routine = Call(c, "Start") as IEnumerator;
				if (routine != null) c.StartCoroutine(routine);
			}
			// Unlike Unity, which runs FixedUpdate as many times as fixed steps fit into the
			// elapsed time, this runs it and the physics step exactly once per frame.
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			foreach (var r in routines.ToArray())
				if (!r.Step()) routines.Remove(r);
			LeanTween.update();
			Each("LateUpdate");
			// As in the engine, a click is its own OnGUI pass before the pass that paints the frame.
			GUI.repaint = false;
			if (Input.mouseDown) Each("OnGUI");
			GUI.repaint = true;
			GUI.drawn.Clear();
			Each("OnGUI");
			foreach (var o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			Input.NextFrame();
			Time.now += Time.deltaTime;
			Time.frameCount++;
			if (pending >= 0) Load();
		}

		internal static void AwakeAll() {
			if (building) return;
			foreach (var o in objects.ToArray())
				foreach (var c in o.components.ToArray())
					if (!c.awoken && o.activeInHierarchy) {
						c.awoken = true;
						Call(c, "Awake");
					}
		}

		static List<MonoBehaviour> Live(bool started) {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>()
				.Where(b => b.enabled && b.awoken && b.started == started).ToList();
		}

		static void Each(string method) {
			foreach (var c in Live(true))
				if (c.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, method);
		}

		static MethodInfo Method(Type type, string name) {
			MethodInfo m;
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		static object Call(Component c, string name, params object[] args) {
			var m = Method(c.GetType(), name);
			if (m == null) return null;
			try {
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		// Calls the method on every script of the object that has it; false when none has.
		internal static bool Send(GameObject target, string method, object value) {
			var receivers = target.components.OfType<MonoBehaviour>().Where(c => Method(c.GetType(), method) != null).ToList();
			foreach (var c in receivers) Call(c, method, value);
			return receivers.Count > 0;
		}

		/// <summary>
		/// Unlike Unity, destroying here calls no OnDestroy or OnDisable. The object and its
		/// children are only marked and unlinked.
		/// </summary>
		static void Kill(Object o) {
			if (o.destroyed) return;
			o.destroyed = true;
			var g = o as GameObject;
			if ((object)g == null) {
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			objects.Remove(g);
			foreach (var c in g.components) c.destroyed = true;
			foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}
	}
}
