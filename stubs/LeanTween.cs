// Replacement for the LeanTween tween library: the calls the scripts make, run on game time after their delay.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queues tweens that LeanTween.update advances by game time each frame. A tween first waits out
/// its delay, then reads its start value on its first step. It applies the eased fraction until
/// that reaches one or its owning object is gone. This enum has only four ease types, where the
/// LeanTween library offers many more curves. Linear moves in a straight line.
/// </summary>
public enum LeanTweenType { linear, easeSpring, easeInOutCirc, easeInOutElastic }

public class LTDescr {
	internal GameObject owner;
	internal float time, passed;
	internal Action begin;
	internal Action<float> apply;
	float delay;
	bool begun;
	LeanTweenType ease;
	Delegate onUpdate;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	public LTDescr setDelay(float seconds) { delay = seconds; return this; }
	public LTDescr setOnUpdate(Action<float> action) { onUpdate = action; return this; }
	public LTDescr setOnUpdate(Action<Vector2> action) { onUpdate = action; return this; }
	public LTDescr setOnUpdate(Action<Vector3> action) { onUpdate = action; return this; }
	public LTDescr setOnUpdate(Action<Color> action) { onUpdate = action; return this; }
	internal void Report(object value) { if (onUpdate != null) onUpdate.DynamicInvoke(value); }

	// Advances the tween; true once it has ended, exactly on its target, or its object is gone.
	internal bool Step(float dt) {
		if (!owner) return true;
		passed += dt;
		if (passed < delay) return false;
		if (!begun && begin != null) begin();
		begun = true;
		float t = time > 0 ? (passed - delay) / time : 1;
		apply(t >= 1 ? 1 : Ease(t));
		return t >= 1;
	}

	float Ease(float t) {
		switch (ease) {
			case LeanTweenType.easeInOutCirc:
				return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1) / 2;
			case LeanTweenType.easeSpring:
				return 1 - (float)(Math.Cos(t * Math.PI * 4.5) * Math.Exp(-6 * t));
			case LeanTweenType.easeInOutElastic:
				double s = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5);
				return (float)(t < 0.5f ? -Math.Pow(2, 20 * t - 10) * s / 2 : Math.Pow(2, 10 - 20 * t) * s / 2 + 1);
			default:
				return t;
		}
	}
}

public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(GameObject owner, float time, Action begin, Action<float> apply) {
		var d = new LTDescr { owner = owner, time = time, begin = begin, apply = apply };
		tweens.Add(d);
		return d;
	}

	// Runs every tween by one frame of game time; the engine calls it after Update.
	public static void update() {
		foreach (var d in tweens.ToArray())
			if (d.Step(Time.deltaTime)) tweens.Remove(d);
	}

	public static LTDescr moveX(RectTransform rect, float to, float time) {
		float from = 0;
		return Add(rect.gameObject, time, () => from = rect.anchoredPosition3D.x, e => {
			Vector3 p = rect.anchoredPosition3D;
			rect.anchoredPosition3D = new Vector3(from + (to - from) * e, p.y, p.z);
		});
	}

	public static LTDescr moveY(RectTransform rect, float to, float time) {
		float from = 0;
		return Add(rect.gameObject, time, () => from = rect.anchoredPosition3D.y, e => {
			Vector3 p = rect.anchoredPosition3D;
			rect.anchoredPosition3D = new Vector3(p.x, from + (to - from) * e, p.z);
		});
	}

	public static LTDescr move(RectTransform rect, Vector3 to, float time) {
		Vector3 from = Vector3.zero;
		return Add(rect.gameObject, time, () => from = rect.anchoredPosition3D, e => rect.anchoredPosition3D = from + (to - from) * e);
	}

	public static LTDescr scale(RectTransform rect, Vector3 to, float time) {
		Vector3 from = Vector3.zero;
		return Add(rect.gameObject, time, () => from = rect.localScale, e => rect.localScale = from + (to - from) * e);
	}

	public static LTDescr rotateAround(RectTransform rect, Vector3 axis, float add, float time) {
		Quaternion from = Quaternion.identity;
		return Add(rect.gameObject, time, () => from = rect.localRotation, e => rect.localRotation = Quaternion.AngleAxis(add * e, axis) * from);
	}

	public static LTDescr value(GameObject owner, float from, float to, float time) {
		LTDescr d = null;
		return d = Add(owner, time, null, e => d.Report(from + (to - from) * e));
	}

	public static LTDescr value(GameObject owner, Vector2 from, Vector2 to, float time) {
		LTDescr d = null;
		return d = Add(owner, time, null, e => d.Report(from + (to - from) * e));
	}

	public static LTDescr value(GameObject owner, Vector3 from, Vector3 to, float time) {
		LTDescr d = null;
		return d = Add(owner, time, null, e => d.Report(from + (to - from) * e));
	}

	public static LTDescr value(GameObject owner, Color from, Color to, float time) {
		LTDescr d = null;
		return d = Add(owner, time, null, e => d.Report(new Color(from.r + (to.r - from.r) * e, from.g + (to.g - from.g) * e, from.b + (to.b - from.b) * e, from.a + (to.a - from.a) * e)));
	}
}
