/*
 * Runs the gameplay scene through the static gameState string ("play", "pause", "demo", "over"),
 * which other scripts read and write. Start shows only the gameplay camera. Update switches to the
 * demo camera once a zombie raises demoStart, and Escape or the pause button freezes time and
 * hides the flag. OnGUI draws the pause and game-over dialogs and requests one ad per pause and
 * one interstitial per scene load at game over. The restart and menu buttons in those dialogs
 * reload scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class GamePlayScript : MonoBehaviour {

	public Camera gameplay;
	public Camera demo;
	public static string gameState;
	public GameObject flag;
	public GUIStyle restart;
	public GUIStyle menu;
	public GUIStyle resume;
	public GUIStyle pause;
	public Texture overDaig;
	public Texture pauseDaig;
	private bool pauseAds;
	private bool overAds;
	public static bool demoStart;
	// Use this for initialization
	void Start () {
		demoStart = false;
		// The engine keeps timeScale across loads, so a restart from pause or game over runs time again.
		Time.timeScale = 1;
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
		gameState = "play";
		pauseAds = false;
		// overAds is never set true again in this class, so only the first game over after a load
		// shows an interstitial.
		overAds = true;
		demo.rect = new Rect(0,0,0,0);
		gameplay.rect = new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {

		// The demo is entered only from play. Setting partnerMotion.enable starts the partner
		// walking, and partnerMotion later sets gameState back to "play".
		if((gameState == "play") && (demoStart)){
			demoStart = false;
			demo.rect = new Rect(0,0,Screen.width,Screen.height);
			gameplay.rect = new Rect(0,0,0,0);
			partnerMotion.enable = true;
			gameState = "demo";
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(gameState=="play"){
				flag.SetActive(false);
				gameState = "pause";
				// A time scale of 0 stops time-scaled motion and timers, but key presses and OnGUI
				// still run, so the player can leave the pause.
				Time.timeScale = 0;
				pauseAds = true;
				}
			else if(gameState=="pause"){
				flag.SetActive(true);
				gameState = "play";
				Time.timeScale = 1;
				}
		}
	}

	/// <summary>
	/// Checks readiness once per frame and shows a single ad as soon as one is available.
	/// </summary>
	IEnumerator ShowAdWhenReady() {
		while (!Advertisement.isReady ())
			yield return null;
		
		Advertisement.Show();
	}
	
	void OnGUI(){
		switch(gameState){
		case "play":
		{
			if(GUI.Button(new Rect(0,0,Screen.width*0.075f,Screen.width*0.075f),string.Empty,pause))
			{
				flag.SetActive(false);
				Time.timeScale = 0;
				gameState="pause";
				pauseAds = true;
			}
			break;
		}
		case "pause":
		{
			// pauseAds is set on each entry into pause and cleared here, so the coroutine starts
			// once per pause rather than on every GUI call.
			if(pauseAds){
				StartCoroutine(ShowAdWhenReady());
				pauseAds = false;
			}
			// The dialog is 80% of the screen width, its height is 0.433 of that width, and it is
			// centred vertically. On a 1000x600 screen it is 800x346.4 at x 100, y 126.8.
			GUI.DrawTexture(new Rect(Screen.width*0.1f, (Screen.height-Screen.width*0.8f*0.433f)/2, Screen.width*0.8f, Screen.width*0.8f*0.433f), pauseDaig);
			if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height*0.5f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,resume))
			{
				Time.timeScale = 1;
				gameState="play";
				flag.SetActive(true);

			}
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.5f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,restart))
			{
				// Reloading resets gameState, demoStart and the time scale through the Start methods.
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.5f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,menu))
			{
				Application.LoadLevel(0);
			}
			break;
		}
		case "over":
		{
				
			if(overAds){
				// Runs on the first GUI call after a zombie sets the state to "over".
				AdsManager.ShowHeyzapInterstitial();
				overAds = false;
			}
			GUI.DrawTexture(new Rect(Screen.width*0.1f, (Screen.height-Screen.width*0.8f*0.433f)/2, Screen.width*0.8f, Screen.width*0.8f*0.433f), overDaig);
			if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.5f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,restart))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*0.6f,Screen.height*0.5f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,menu))
			{
				Application.LoadLevel(0);
			}
			break;
		}

		}
		}
}
