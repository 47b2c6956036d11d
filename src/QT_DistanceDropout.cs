using UnityEngine;

public class QT_DistanceDropout : MonoBehaviour {
public Camera CustomCamera; // Set to determine what camera the distance check is based on. If no camera is set, Camera.main is used.
public float DistanceFromCamera = 25; // How far away the center of the attached mesh renderer must be before the renderer is drop out.

	/// <summary>
	/// Runs on the physics step; without CustomCamera a MainCamera-tagged camera must exist.
	/// </summary>
	void FixedUpdate () {
		if(CustomCamera){
			// Uses the transform position; objects at exactly the distance are hidden.
			if(Vector3.Distance(CustomCamera.transform.position, transform.position) >= DistanceFromCamera){
               gameObject.renderer.enabled = false;
            } else {
               gameObject.renderer.enabled = true;
            }
		} else {
		if(Vector3.Distance(Camera.main.transform.position, transform.position) >= DistanceFromCamera){
               gameObject.renderer.enabled = false;
            } else {
               gameObject.renderer.enabled = true;
            }
		}

	}
}
