// Stand-in for the LeanTween library: tweens a float or a Vector2 over time with easing, a delay,
// and start and complete callbacks, advanced by the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInCirc, easeOutCirc, easeOutCubic, once }

public class LTDescr {
	internal GameObject target;
	internal Action<float> update;
	internal float time, passed, delay;
	internal bool started;
	LeanTweenType ease = LeanTweenType.linear;
	Action onStart, onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnStart(Action onStart) { this.onStart = onStart; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	/// <summary>
	/// Every tween here plays once.
	/// </summary>
	public LTDescr setLoopType(LeanTweenType loopType) { return this; }

	/// <summary>
	/// Advances one frame; true when the tween has ended.
	/// </summary>
	internal bool Step(float deltaTime) {
		if (delay > 0f) {
			delay -= deltaTime;
			return false;
		}
		if (!started) {
			started = true;
			onStart?.Invoke();
		}
		passed += deltaTime;
		float r = Math.Min(passed / time, 1f);
		switch (ease) {
			case LeanTweenType.easeInCirc: update(1f - (float)Math.Sqrt(1f - r * r)); break;
			case LeanTweenType.easeOutCirc: update((float)Math.Sqrt(1f - (r - 1f) * (r - 1f))); break;
			case LeanTweenType.easeOutCubic: update((r - 1f) * (r - 1f) * (r - 1f) + 1f); break;
			default: update(r); break;
		}
		if (r < 1f) return false;
		onComplete?.Invoke();
		return true;
	}
}

/// <summary>
/// Runs as a script on its own game object, as the library does, so a new scene drops the old tweens.
/// </summary>
public class LeanTween : MonoBehaviour {
	static LeanTween runner;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		return Add(gameObject, r => callOnUpdate(from + (to - from) * r), time);
	}

	public static LTDescr value(GameObject gameObject, Action<Vector2> callOnUpdate, Vector2 from, Vector2 to, float time) {
		return Add(gameObject, r => callOnUpdate(from + (to - from) * r), time);
	}

	/// <summary>
	/// Drops the object's tweens where they stand, without their complete callbacks.
	/// </summary>
	public static void cancel(GameObject gameObject) {
		if (runner) runner.tweens.RemoveAll(t => t.target == gameObject);
	}

	static LTDescr Add(GameObject target, Action<float> update, float time) {
		if (!runner) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		var tween = new LTDescr { target = target, update = update, time = time };
		runner.tweens.Add(tween);
		return tween;
	}

	void Update() {
		foreach (LTDescr tween in tweens.ToArray())
			if (!tween.target || tween.Step(Time.deltaTime)) tweens.Remove(tween);
	}
}
