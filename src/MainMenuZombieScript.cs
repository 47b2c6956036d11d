using UnityEngine;

public class MainMenuZombieScript : MonoBehaviour {

	private Vector3 position;
	// Use this for initialization
	void Start () {
		// The starting position is stored so it can be restored every frame, pinning the zombie in
		// place.
		position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = position;
	}
}
