using UnityEngine;


public class Rotate : MonoBehaviour {
	public float speed;
	private float time;
	
	// Use this for initialization
	void Start () {
		time = Time.time + 12;
	}
	
	// Update is called once per frame
	void Update () {
		// The camera pivot turns only for 12 seconds after Start; the disco ball always turns.
		if(time > Time.time && transform.name.Equals ("Camera Pivot"))
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
		
		if(transform.name.Equals ("Disco Ball"))
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	
	}
}
