using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Fades the screen to black (FadeIn) and back (FadeOut) and loads levels. Each call queues a step
/// and returns the Fader, so calls chain; the steps run in turn.
/// </summary>
public class Fader : MonoBehaviour {

	public static Fader Instance { get; private set; }

	/// <summary>
	/// 1 is black.
	/// </summary>
	public float alpha;
	Queue<IEnumerator> steps = new Queue<IEnumerator>();

	void Awake () {
		Instance = this;
	}

	void Update () {
		if (steps.Count > 0 && !steps.Peek().MoveNext()) {
			steps.Dequeue();
		}
	}

	public Fader FadeIn(float seconds) {
		steps.Enqueue(Fade(1.0f, seconds));
		return this;
	}

	public Fader FadeOut(float seconds) {
		steps.Enqueue(Fade(0.0f, seconds));
		return this;
	}

	public Fader LoadLevel(string levelName) {
		steps.Enqueue(Load(levelName));
		return this;
	}

	IEnumerator Fade(float target, float seconds) {
		float start = alpha;
		for (float time = 0; time < seconds; time += Time.deltaTime) {
			alpha = Mathf.Lerp(start, target, time / seconds);
			yield return null;
		}
		alpha = target;
	}

	IEnumerator Load(string levelName) {
		Application.LoadLevel(levelName);
		yield break;
	}
}
