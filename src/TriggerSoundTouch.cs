using UnityEngine;

/// <summary>
/// Starts a sound when the object is clicked.
/// </summary>
public class TriggerSoundTouch : MonoBehaviour {
	
	/// <summary>
	/// Called before the first frame update.
	/// </summary>
	private void Start () {
	
	}
	
	/// <summary>
	/// Called once per frame.
	/// </summary>
	private void Update () {
	
	}

	/// <summary>
	/// Play the sound when we mouse down on the object.
	/// </summary>
	private void OnMouseDown() {
		// OnMouseDown needs a Collider on this object; without an AudioSource the tap is ignored.
		if(gameObject.audio != null) {
			gameObject.audio.Play();
		}
	}
}
