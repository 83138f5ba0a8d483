using UnityEngine;

/// <summary>
/// Stopwatch on the Game scene's "Timer" object, cloned by each script that needs one. It counts
/// scaled time, so a pause stops it.
/// </summary>
public class Timer : MonoBehaviour {

	private float duration;
	private double elapsed;
	private bool running;

	public void SetTimeDuration(float duration_) {
		duration = duration_;
	}

	public void StartTimer() {
		elapsed = 0;
		running = true;
	}

	public void Stop() {
		running = false;
	}

	public void reset() {
		elapsed = 0;
		running = false;
	}

	// Whole seconds since StartTimer.
	public int GetElapsedTime() {
		return (int)elapsed;
	}

	// True once the duration has passed since StartTimer.
	public bool Toggle() {
		return running && elapsed >= duration;
	}

	void Update() {
		if (running)
			elapsed += Time.deltaTime;
	}
}
