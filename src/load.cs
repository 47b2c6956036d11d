/*
 * Shows a quit box once Escape is pressed, using the given skin and styles. Yes quits the
 * application, and No loads scene 0 and hides the box.
 */
using UnityEngine;

public class load : MonoBehaviour {

	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle quit;
	public GUISkin skin;
	public GUIStyle style;
	private bool escape;
	// Use this for initialization
	void Start () {
		escape = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			escape = true;
		}
	}
	void OnGUI(){
		if(escape){
			GUI.skin = skin;
			GUI.Box(new Rect(Screen.width/3.5f, Screen.height/3.2f, Screen.width/2.3f, Screen.height/3.1f),string.Empty,quit);
			if(GUI.Button(new Rect(Screen.width/2.7f,Screen.height/2.2f,Screen.width/11.5f,Screen.height/11.5f),string.Empty,yes)){
				Application.Quit();
			}
			if(GUI.Button(new Rect(Screen.width/1.8f,Screen.height/2.2f,Screen.width/11.5f,Screen.height/11.5f),string.Empty,no)){
				Application.LoadLevel(0);
				escape = false;
			}
		}
		// Runs on every GUI call, whether or not the box is shown, and sets style as the current
		// skin's button style.
		GUI.skin.button = style;
	}
}
