/*
 * Moves the camera during a scene's opening seconds. Before 10 s it faces the table and, after 1
 * s, rises 0.06/t units per frame, where t is the scene time. From 10 to 15 s it rotates about its
 * x axis by an amount that shrinks as time grows.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {

	public Transform goingZombie;
	public Transform table;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeSinceLevelLoad > 10 && Time.timeSinceLevelLoad < 15){
			transform.Rotate(new Vector3((-2.5f * Time.deltaTime/Time.timeSinceLevelLoad * 30), 0, 0));
		}
		else if(Time.timeSinceLevelLoad < 10)
		{
			transform.LookAt(table);
		}

		if(Time.timeSinceLevelLoad < 10 && Time.timeSinceLevelLoad > 1){
			transform.position = new Vector3(transform.position.x,transform.position.y + (0.06f/Time.timeSinceLevelLoad),transform.position.z);
		}
	}
}
