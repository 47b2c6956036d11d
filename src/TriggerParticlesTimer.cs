using UnityEngine;

/// <summary>
/// Triggers particle effects on a timer.
/// 
/// Also plays the attached sound, if any.
/// </summary>
public class TriggerParticlesTimer : MonoBehaviour {
	public float delay;
	public float interval;
	private float t;
	
	// Use this for initialization
	void Start () {
		// The first burst comes after delay seconds.
		t = delay;
	}
	
	// Each frame.
	void Update () {
		t -= Time.deltaTime;
		
		if(t > 0) {
			return;
		}
		
		gameObject.particleSystem.Stop();
		gameObject.particleSystem.Play();
		
		if(gameObject.audio != null) {
			gameObject.audio.Play();
		}
		
		// Repeats every interval; zero or less restarts the effect on every frame.
		t = interval;
	}
}
