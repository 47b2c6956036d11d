/*
 * While the game state is "play", a held touch inside the lower-right rect sets fire, and a ray
 * from the screen center sets a zombie's PlayerScript.hitRaycast to 1 when firing starts on it, or
 * to 2 when aim leaves it, firing stops or nothing is hit. OnGUI draws the fire button and, until
 * the first fire touch, a help image above it.
 */
using UnityEngine;

public class PlayerFire : MonoBehaviour {

	public GameObject lastZombie;
	bool targeting,fire,help;

	public GUIStyle fireBtn;

	public Texture helpTexture;

	void Start ()
	{
		help = true;
		targeting = false;
		fire = false;

		// Mutes every listener when the stored SoundOFF value is 1.
		if(PlayerPrefs.GetInt("SoundOFF")==1)
						AudioListener.volume=0.0F;
				else
						AudioListener.volume=1.0F;
	
	}

	void OnGUI ()
	{
		if(GamePlayScript.gameState=="play")
		{
			if(help)
			GUI.DrawTexture(new Rect(Screen.width*0.8f, Screen.height*0.7f-Screen.width*0.15f*0.38f, Screen.width*0.15f, Screen.width*0.15f*0.38f),helpTexture);
			
			GUI.DrawTexture(new Rect(Screen.width*0.8f, Screen.height*0.7f, Screen.width*0.15f, Screen.width*0.15f),fireBtn.normal.background );
		}

	}

	void Update () {

		if(GamePlayScript.gameState=="play")
		{

			// Fire lasts only while a finger holds the button, so lifting it stops the fire.
			fire=false;
			foreach (Touch touch in Input.touches) {
		
				if (touch.phase == TouchPhase.Moved || touch.phase==TouchPhase.Stationary) {
			
					if(new Rect(Screen.width*0.8f, Screen.height*0.06f, Screen.width*0.15f, Screen.height*0.25f).Contains(touch.position))
					{
						fire=true;
						help=false;
					}
					else
					{
						// Each touch overwrites fire, so the last held touch in Input.touches
						// decides it; Began touches are ignored.
						fire=false;
					}

				}
			}

		}

		// The ray is still cast outside "play", so a held target can still be released there.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0.5f));
		RaycastHit hit;



		if (Physics.Raycast(ray, out hit,1000))
		{
		
			Debug.DrawLine(ray.origin, hit.point,Color.red);
			if(hit.collider.tag.Equals("Zombie") && fire && (targeting==false || hit.collider.gameObject==lastZombie))
			{
					// targeting lets hitRaycast be set to 1 once per aim; leaving the zombie for
					// nothing or another one, or stopping fire, sets 2.
					if(targeting==false)
					{
						hit.transform.gameObject.GetComponent<PlayerScript>().hitRaycast=1;
						lastZombie=hit.collider.gameObject;
						targeting=true;
					}
			}
			else
			{

						if(targeting==true)
						{
							targeting=false;
							lastZombie.GetComponent<PlayerScript>().hitRaycast=2;
						}

			}

				}
		else if(targeting==true)
		{
			targeting=false;
			lastZombie.GetComponent<PlayerScript>().hitRaycast=2;
		}



		
	}
		
}
