using UnityEngine;

/// <summary>
/// Rotates between a set of light cookies to simulate animation.
/// </summary>
public class CycleCookiesTimer : MonoBehaviour {
	public Cubemap[] cookies;
	public float interval = 5;
	private float t;
	private int i;
	
	/// <summary>
	/// Called before the first frame update.
	/// </summary>
	private void Start() {
		// Needs a Light and at least one cookie; an empty array throws here.
		gameObject.light.cookie = cookies[0];
		t = interval;
	}
	
	/// <summary>
	/// Super basic timer scheduler.
	/// </summary>
	private void Update() {
		t -= Time.deltaTime;

		if(t > 0) {
			return;
		}

		// Three cookies cycle 0, 1, 2, 0.
		i ++;

		if(i >= cookies.Length) {
			i = 0;
		}

		gameObject.light.cookie = cookies[i];
		t = interval;
	}
}
