using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the start's scenes with the start's own commands, from a fresh save.
public abstract class Play {
	protected readonly StringWriter log = new StringWriter();

	protected Play() { Console.SetError(log); }

	// A fresh start with an empty save; the pedal's static value goes too, as with a new process.
	protected static void Fresh() {
		PlayerPrefs.DeleteAll();
		CarUserControl.v = 0;
		Host.Start();
	}

	protected static void Open(string scene, params string[] prefs) {
		Fresh();
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt(prefs[i], int.Parse(prefs[i + 1]));
		Host.Run("load " + scene);
	}

	protected static string Run(params string[] commands) {
		string output = "";
		foreach (var c in commands) output += Host.Run(c);
		return output;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static Vector3 At(string name) {
		var t = Find(name).transform;
		var rect = t as RectTransform;
		return rect != null ? rect.anchoredPosition3D : t.position;
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static bool Drew(string kind, string text) { return GUI.drawn.Exists(d => d.kind == kind && d.text == text); }

	protected static GameObject Car { get { return Find("GamePlayer"); } }

	// Puts the car on a box of the level; the next physics step meets it.
	protected static void MoveCarTo(string box) {
		Car.transform.position = Find(box).transform.position;
		Run("wait 0.02");
	}

	// The accelerator pedal, held for the given time.
	protected static void Accelerate(double seconds) {
		Run("touch 0 began 1150 600", "wait " + seconds, "touch 0 ended");
	}
}
