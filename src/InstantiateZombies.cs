using UnityEngine;

public class InstantiateZombies : MonoBehaviour {

	public GameObject[] Zombies;
	private float time;
	// Use this for initialization
	void Start () {
		// The first zombie appears 50 seconds after load.
		time = Time.timeSinceLevelLoad + 50f;
	}
	// Update is called once per frame
	void Update () {
	
		if(time < Time.timeSinceLevelLoad){
			// Random.Range(0,4) gives 0 to 3, so Zombies needs at least four entries.
			Instantiate(Zombies[Random.Range(0,4)],transform.position,transform.rotation);
			// The gap shrinks by 0.02 s per elapsed second, e.g. 48 s at 100 s, until a 3 s floor
			// past about 2350 s.
			if(Time.timeSinceLevelLoad*0.02f < 47){
				time = Time.timeSinceLevelLoad + (50f - Time.timeSinceLevelLoad*0.02f);
			}
			else
			{
				time = Time.timeSinceLevelLoad + 3;
			}
		}
	}
}
