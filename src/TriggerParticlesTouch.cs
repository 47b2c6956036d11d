using UnityEngine;

/// <summary>
/// Triggers a particle effect based on user input.
/// </summary>
public class TriggerParticlesTouch : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Start the particle effect when we mouse down on the object.
	/// </summary>
	private void OnMouseDown() {
		// Needs a Collider and ParticleSystem; Stop then Play restarts the effect on every tap.
		gameObject.particleSystem.Stop();
		gameObject.particleSystem.Play();
		
		if(gameObject.audio != null) {
			gameObject.audio.Play();
		}
	}
}
