// The host's part of the engine: the game's scenes built in code, typed commands run as frames, and the screen printed as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Maps a button's name to its object and the action a press runs; press accepts it only while
	/// that object is active in the hierarchy. Wire overwrites a repeated name, so the last object
	/// wired under it wins, and each scene build starts with the map empty.
	/// </summary>
	static readonly Dictionary<string, KeyValuePair<GameObject, Action>> buttons = new Dictionary<string, KeyValuePair<GameObject, Action>>();

	/// <summary>
	/// The order of the Scene calls sets the build indexes: Splash is 0, MainMenu 1, leve22 2,
	/// Controls 6, and level1 to level10 are 7 to 16, so Open(0) starts on Splash. The list is
	/// cleared first so that a second Start does not register every scene twice.
	/// </summary>
	public static void Start() {
		Screen.width = 1280;
		Screen.height = 720;
		Time.timeScale = 1;
		Application.quitting = false;
		Engine.scenes.Clear();
		Scene("Splash", () => new GameObject("LoadingScene", typeof(LoadingScene)));
		Scene("MainMenu", MainMenu);
		Scene("leve22", Garage);
		Scene("LevelSelections", LevelSelections);
		Scene("Sliding Menu", SlidingMenu);
		Scene("Loading", Loading);
		Scene("Controls", Controls);
		for (int n = 1; n <= 10; n++) {
			// Each lambda needs its own copy, because they would all share n and see 11, its value
			// after the loop.
			int level = n;
			Scene("level" + n, () => Level(level));
		}
		Engine.Open(0);
	}

	static void Scene(string name, Action build) {
		// Clearing first means no button from the scene being replaced can still be pressed.
		Engine.scenes.Add(new KeyValuePair<string, Action>(name, () => {
			buttons.Clear();
			build();
		}));
	}

	// Runs one command; what it prints is returned.
	public static string Run(string line) {
		// rest is the line after its first word, so a name with spaces stays whole: "load Sliding
		// Menu" gives rest "Sliding Menu".
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string rest = line.Trim().Substring(w[0].Length).Trim();
		// touch, key, button and press break to the single Engine.Frame at the end, so that frame
		// sees their input. load, wait, click and show return without it, as do unknown commands
		// and failed presses.
		switch (w[0]) {
			case "load":
				Engine.Open(rest);
				return "";
			case "wait":
				// Fifty frames per typed second, rounded: "wait 0.5" runs 25 frames and "wait
				// 0.004" runs none. It stops early once Application.quitting is set.
				for (int i = (int)Math.Round(float.Parse(rest) * 50); i > 0 && !Application.quitting; i--) Engine.Frame();
				return "";
			case "touch":
				// A finger keeps its entry in Input.fingers between commands, and an unseen id
				// adds one. The phase name ignores case, and the position changes only when both
				// coordinates follow.
				int id = int.Parse(w[1]), index = Input.fingers.FindIndex(t => t.fingerId == id);
				var touch = index >= 0 ? Input.fingers[index] : new Touch { fingerId = id };
				touch.phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[2], true);
				if (w.Length > 4) touch.position = Point(w[3], w[4]);
				if (index >= 0) Input.fingers[index] = touch;
				else Input.fingers.Add(touch);
				break;
			case "click":
				Input.mousePosition = Point(w[1], w[2]);
				// The mouse is held for exactly one frame, the one in which Engine.Frame runs its
				// extra click pass of OnGUI. held is cleared afterwards so later frames see the
				// button up.
				Input.mouseDown = Input.mouseHeld = true;
				Engine.Frame();
				Input.mouseHeld = false;
				return "";
			case "key":
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), w[2]);
				if (w[1] == "down") {
					Input.keysDown.Add(key);
					Input.keys.Add(key);
				} else {
					Input.keys.Remove(key);
					Input.keysUp.Add(key);
				}
				break;
			case "button":
				Input.buttonsDown.Add(rest);
				break;
			case "press":
				KeyValuePair<GameObject, Action> button;
				// Fails with a message when the name was not wired in this scene, or when its
				// object or any ancestor is inactive.
				if (!buttons.TryGetValue(rest, out button) || !button.Key.activeInHierarchy) return "no active button " + rest + "\n";
				button.Value();
				break;
			case "show":
				return Show();
			default:
				return "unknown command " + w[0] + "\n";
		}
		Engine.Frame();
		return "";
	}

	// Typed coordinates count y down from the top; the engine's input counts it up from the bottom.
	static Vector2 Point(string x, string y) { return new Vector2(float.Parse(x), Screen.height - float.Parse(y)); }

	/// <summary>
	/// Prints the active objects in creation order with any Text or GUIText content, giving a
	/// RectTransform's anchored position or else the world position. It then prints what the last
	/// OnGUI repaint pass drew and the prefs file's lines joined by spaces, or nothing after
	/// "prefs" when there is no file.
	/// </summary>
	static string Show() {
		var s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy)) {
			var rect = o.transform as RectTransform;
			var text = o.GetComponent<Text>();
			var guiText = o.GetComponent<GUIText>();
			s.Append("  " + o.name + (text ? " \"" + text.text + "\"" : "") + (guiText ? " \"" + guiText.text + "\"" : ""));
			s.AppendLine(" " + (rect != null ? rect.anchoredPosition3D : o.transform.position));
		}
		foreach (var d in GUI.drawn) s.AppendLine("  gui " + d);
		return s.AppendLine("prefs " + (File.Exists(PlayerPrefs.file) ? string.Join(" ", File.ReadAllLines(PlayerPrefs.file)) : "")).ToString();
	}

	// A scene file's work: unset public object fields get new objects named after them, private ones are set by name.
	static T Fill<T>(T c) where T : Component {
		// Only public instance fields of T that are still null are filled, so a value set
		// beforehand, as GamePlayer is in Level, stays. A Transform-typed field gets a new object
		// built with that type, so a RectTransform field gets a RectTransform; other Component
		// fields stay null.
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null)) {
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
			else if (typeof(Transform).IsAssignableFrom(t)) f.SetValue(c, new GameObject(f.Name, t).transform);
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t)) {
				var o = (UnityEngine.Object)Activator.CreateInstance(t);
				o.name = f.Name;
				f.SetValue(c, o);
			}
		}
		return c;
	}

	static void Set(object c, string field, object value) {
		// Finds a non-public instance field by its exact name on the object's runtime type. A
		// wrong name makes GetField return null, and this line then throws.
		c.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, value);
	}

	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	static void Wire(GameObject o, Action click) { buttons[o.name] = new KeyValuePair<GameObject, Action>(o, click); }

	static void Button(string name, Action click, Transform parent = null) {
		// With a parent panel, press finds the button only while that panel and all of its
		// ancestors are active.
		var o = new GameObject(name, typeof(RectTransform));
		o.transform.parent = parent;
		Wire(o, click);
	}

	static GameObject Box(string name, Vector3 position, Vector3 size) {
		var o = new GameObject(name, typeof(BoxCollider));
		o.transform.position = position;
		o.GetComponent<BoxCollider>().size = size;
		return o;
	}

	static void MainMenu() {
		var menu = Fill(Add<MainMenu1>("MainMenu1"));
		Button("Play", menu.Play, menu.ButtonPannel);
		Button("Rate", menu.Rate, menu.ButtonPannel);
		Button("More", menu.More, menu.ButtonPannel);
		Button("Yes", menu.Yes, menu.ExitPannel);
		Button("No", menu.No, menu.ExitPannel);
	}

	static void Garage() {
		var garage = Fill(Add<JeepSelection>("JeepSelection"));
		garage.Price.AddComponent<Text>();
		garage.Balance.AddComponent<Text>();
		Button("Left", garage.left);
		Button("Right", garage.right);
		Wire(garage.BtnBuy, garage.BuyJeep);
		Wire(garage.BtnPlay, garage.PlayGame);
	}

	static void LevelSelections() {
		var picker = Fill(Add<SelectLevel>("SelectLevel"));
		for (int n = 1; n <= 10; n++) {
			int level = n;
			Button("Level" + n, () => picker.click_button(level));
		}
		Button("Play", picker.play);
	}

	static void SlidingMenu() {
		Fill(Add<LevelSlection>("LevelSlection")).skin.customStyles = Enumerable.Range(0, 5).Select(i => new GUIStyle()).ToArray();
		Add<LevelLocked>("LevelLocked");
		for (int n = 2; n <= 11; n++) new GameObject("Level" + n + "Locked");
		Fill(Add<Levels_menu>("Levels_menu"));
	}

	static void Loading() {
		var loading = Fill(Add<LoadingScene_main>("LoadingScene_main"));
		Set(loading, "scene", 1);
		Set(loading, "loadingText", new GameObject("loadingText", typeof(RectTransform), typeof(Text)).GetComponent<Text>());
	}

	static void Controls() {
		Fill(Add<Wheel_Controller>("Wheel_Controller"));
		Add<UIExampleCS>("UIExampleCS").button = (RectTransform)new GameObject("button", typeof(RectTransform), typeof(Image)).transform;
		new GameObject("Timings", typeof(GUIText), typeof(Timings));
		new GameObject("bg_music", typeof(GUIText), typeof(bg_music));
	}

	// A level: the car stands on the road with the parking spot 15 units ahead and the road edge to its right.
	static void Level(int n) {
		Box("Ground", new Vector3(0, -1, 0), new Vector3(200, 1, 200));
		var root = new GameObject("Level" + n + "(Clone)", typeof(CombineChildren)) { tag = "scene" };
		var road = new Material { name = "road" };
		for (int i = 0; i < 2; i++) {
			var part = new GameObject("Road" + i, typeof(MeshFilter), typeof(MeshRenderer));
			part.transform.parent = root.transform;
			// Two 10 by 20 parts at z 0 and z 20 cover x -5 to 5 and z -10 to 30. They lie at y
			// -0.5, level with the top face of the ground box.
			part.transform.localPosition = new Vector3(0, -0.5f, i * 20);
			var mesh = new Mesh { name = "Road", vertices = new[] { new Vector3(-5, 0, -10), new Vector3(-5, 0, 10), new Vector3(5, 0, 10), new Vector3(5, 0, -10) } };
			mesh.SetTriangles(new[] { 0, 1, 2, 0, 2, 3 }, 0);
			part.GetComponent<MeshFilter>().sharedMesh = mesh;
			part.renderer.material = road;
		}

		var car = Box("GamePlayer", new Vector3(0, 0.5f, 0), new Vector3(2, 1, 4));
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		Fill(car.AddComponent<CarUserControl>());
		car.AddComponent<CarSelfRighting>();
		car.AddComponent<Crash_Or_Park>();
		var wheel = Add<Wheel>("Wheel");
		wheel.car = car.GetComponent<CarController>();
		wheel.wheelModel = wheel.transform;
		wheel.transform.parent = car.transform;
		wheel.transform.localPosition = new Vector3(1, -0.2f, 1.5f);
		var guard = Add<Mudguard>("Mudguard");
		guard.wheel = wheel;
		guard.transform.parent = car.transform;
		guard.transform.localPosition = new Vector3(1, 0.3f, 1.5f);

		// The spot's 3 by 5 box, centred on z 15, spans z 12.5 to 17.5.
		var spot = Box("ParkingSpot", new Vector3(0, 0.5f, 15), new Vector3(3, 1, 5));
		spot.AddComponent<AudioSource>();
		Fill(spot.AddComponent<Parked>());
		// The edge box, 1 wide and 40 long at x 6, spans x 5.5 to 6.5 and z -10 to 30. That is the
		// full road length, just beyond the road's side at x 5.
		Box("RoadEdge", new Vector3(6, 0.5f, 10), new Vector3(1, 1, 40)).AddComponent<road_collision>();
		var arrow = Add<Rotate>("Arrow");
		arrow.angle = 2;
		arrow.transform.position = new Vector3(0, 3, 15);
		var skid = new GameObject("SkidMark", typeof(MeshRenderer));
		skid.renderer.material = new Material { name = "skid" };
		skid.transform.position = new Vector3(0, -0.45f, 5);
		var trail = skid.AddComponent<SkidTrail>();
		Set(trail, "persistTime", 2f);
		Set(trail, "fadeDuration", 1f);

		var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		camera.AddComponent<FollowTarget>().target = car.transform;
		Add<PlaceTargetWithMouse>("Target").setTargetOn = camera;
		new GameObject("ResetButton", typeof(GUITexture), typeof(ForcedReset));

		var hud = Add<Levels>("Levels");
		// GamePlayer is set before Fill, which fills only null fields, so it keeps the car rather
		// than getting a new empty object.
		hud.GamePlayer = car;
		Fill(hud);
		// These lines rely on Fill having just created MyTextObject, ScoreText and the btn
		// objects.
		hud.MyTextObject.AddComponent<Text>();
		hud.ScoreText.AddComponent<Text>();
		Wire(hud.btnNext.gameObject, hud.Next);
		Wire(hud.btnReplayFailed.gameObject, hud.RestartGame);
		Wire(hud.btnReplayPaused.gameObject, hud.RestartGame);
		Wire(hud.btnResume.gameObject, hud.ResumeGame);
		Wire(hud.btnMenuSuccess.gameObject, hud.Menu);
		Wire(hud.btnMenuFailed.gameObject, hud.Menu);
		Wire(hud.btnMenuPaused.gameObject, hud.Menu);
		Wire(hud.btnLevelsSuccess.gameObject, hud.GoTOLevels);
		Wire(hud.btnLevelsFailed.gameObject, hud.GoTOLevels);
		Button("Pause", hud.GamePaused);
		Add<MissionState>("MissionState");
	}
}
