// Stand-in for the Unity engine's services: time, input, screen, scenes, saved prefs, resources, log, audio, meshes and plain physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static int frameCount;
		internal static double now;
		/// <summary>
		/// A fixed 0.02 s scaled by timeScale, unlike Unity, where deltaTime is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float time { get { return (float)now; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape, S, T, W }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the input of each frame; after the frame, presses end and new or moved touches become Stationary.
	public static class Input {
		public static readonly List<Touch> fingers = new List<Touch>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld;

		public static Touch[] touches { get { return fingers.ToArray(); } }
		public static int touchCount { get { return fingers.Count; } }
		public static Touch GetTouch(int index) { return fingers[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }

		internal static void NextFrame() {
			keysDown.Clear();
			keysUp.Clear();
			buttonsDown.Clear();
			mouseDown = false;
			fingers.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < fingers.Count; i++) {
				Touch t = fingers[i];
				t.phase = TouchPhase.Stationary;
				fingers[i] = t;
			}
		}
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public class AsyncOperation {
		public bool isDone;
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static bool quitting;
		public static void LoadLevel(string name) { Engine.Request(name); }
		public static void LoadLevel(int index) { Engine.Request(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.Request(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.Request(index); }
		/// <summary>
		/// Only prints the address, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		/// <summary>
		/// Only logs and sets quitting, unlike Unity, where a built player closes.
		/// </summary>
		public static void Quit() {
			Debug.Log("Quit");
			quitting = true;
		}
	}

	// Saved as key=value lines in a file in the working folder, so they outlive the program as on a phone.
	public static class PlayerPrefs {
		public const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> store;

		static Dictionary<string, int> Store {
			get {
				if (store == null)
					store = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return store;
			}
		}
		public static int GetInt(string key) {
			int value;
			return Store.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value) {
			int old;
			if (Store.TryGetValue(key, out old) && old == value) return;
			store[key] = value;
			// Each change is written to the file at once, unlike Unity, which writes prefs to disk
			// on quit or on Save.
			File.WriteAllLines(file, store.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll() {
			Store.Clear();
			File.Delete(file);
		}
	}

	public static class Resources {
		// The textures shipped in the game's Resources folder, found by name without extension.
		public static Object Load(string path) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			// Only .png files count, and a found asset is always a Texture2D, unlike Unity, which
			// loads any asset type by path.
			bool found = Directory.Exists(dir) && Directory.GetFiles(dir, path + ".png").Length > 0;
			return found ? new Texture2D { name = path } : null;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { Debug.Log("Audio: play " + (clip ? clip.name : "nothing")); }
		public void Pause() { Debug.Log("Audio: pause"); }
		public void PlayOneShot(AudioClip shot, float volume) { Debug.Log("Audio: play once " + (shot ? shot.name : "nothing")); }
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		readonly List<int[]> triangles = new List<int[]>();
		public int subMeshCount { get { return triangles.Count; } }
		public int[] GetTriangles(int submesh) { return triangles[submesh]; }
		public void SetTriangles(int[] list, int submesh) {
			while (triangles.Count <= submesh) triangles.Add(new int[0]);
			triangles[submesh] = list;
		}
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		/// <summary>
		/// Hands back the shared mesh itself, unlike Unity, whose getter gives the object its own
		/// copy.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material material {
			// Gives the first shared material without copying it, unlike Unity, which makes a copy
			// for this renderer.
			get { return sharedMaterials.FirstOrDefault(); }
			set { sharedMaterials = new[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// A box of the given size around its object's position; rotation is not taken into account.
	public class BoxCollider : Component {
		public Vector3 size = Vector3.one;
	}

	public class Collision { }

	public static class Physics {
		static readonly HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		static List<BoxCollider> Boxes() {
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
		}

		// Moves each rigidbody by its velocity, then tells both objects of every pair of boxes that has begun to overlap.
		internal static void Step() {
			foreach (var body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(b => b).ToList())
				body.transform.position += body.velocity * Time.deltaTime;
			var boxes = Boxes();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if (!a.rigidbody && !b.rigidbody) continue;
					var pair = Tuple.Create(a, b);
					if (!Overlap(a, b)) {
						touching.Remove(pair);
					} else if (touching.Add(pair)) {
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision());
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision());
					}
				}
		}

		static bool Overlap(BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position;
			for (int k = 0; k < 3; k++)
				if (Math.Abs(d[k]) * 2 >= a.size[k] + b.size[k]) return false;
			return true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (var box in Boxes()) {
				Vector3 c = box.transform.position;
				float near = float.MinValue, far = float.MaxValue;
				int axis = 0;
				for (int k = 0; k < 3; k++) {
					float o = ray.origin[k], d = ray.direction[k], lo = c[k] - box.size[k] / 2, hi = c[k] + box.size[k] / 2;
					if (d == 0) {
						if (o < lo || o > hi) far = float.MinValue;
						continue;
					}
					float t1 = Math.Min((lo - o) / d, (hi - o) / d), t2 = Math.Max((lo - o) / d, (hi - o) / d);
					if (t1 > near) {
						near = t1;
						axis = k;
					}
					far = Math.Min(far, t2);
				}
				if (near > far || near < 0 || near >= best) continue;
				best = near;
				hit.point = ray.origin + ray.direction * near;
				hit.normal = Vector3.zero;
				hit.normal[axis] = -Math.Sign(ray.direction[axis]);
			}
			return best < float.MaxValue;
		}
	}

	// A plain straight-down view: each screen pixel is a twentieth of a unit on the ground below the camera.
	public class Camera : Behaviour {
		public static Camera main {
			get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}
		public Ray ScreenPointToRay(Vector3 point) {
			var offset = new Vector3((point.x - Screen.width / 2f) / 20, 0, (point.y - Screen.height / 2f) / 20);
			return new Ray(transform.position + offset, Vector3.down);
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class GUITexture : Behaviour { }
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}
}

namespace UnityEngine.Advertisements {
	// A plain stand-in for the ad service: it only logs that an ad shows.
	public static class Advertisement {
		static bool initialized;
		public static void Initialize(string appId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static void Show() { Debug.Log("Advertisement: an ad shows"); }
	}
}
