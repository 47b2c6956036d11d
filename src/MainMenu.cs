/*
 * Draws the main menu and a quit confirmation, and Escape switches between them through mainMenu.
 * Two seconds after load, Update shows an interstitial and a banner, and oneTime limits this to
 * once per load. The play button hides the banner before loading scene 1. The share and more
 * buttons open external pages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {

	public Texture Background;
	public Texture LevelSel;
	public Texture title;
	public Texture quitDaig;
	public GUIStyle playBtn;
	public GUIStyle shareBtn;
	public GUIStyle moreBtn;
	public GUIStyle Level1Btn;
	public GUIStyle Level2Btn;
	public GUIStyle Level3Btn;
	public GUIStyle Level4Btn;
	public GUIStyle yes;
	public GUIStyle no;
	private bool mainMenu;
	private bool oneTime;
	private float time;

	void Start () {
		mainMenu = true;
		oneTime = true;
		// Time may come stopped from a paused or lost game.
		Time.timeScale = 1;
		// The deadline is two seconds after load. Update compares it with timeSinceLevelLoad,
		// which restarts from zero on every scene load.
		time = Time.timeSinceLevelLoad + 2;

	}
	IEnumerator ShowAdWhenReady() {
		while (!Advertisement.isReady ()) {
			yield return null;
		}
		Advertisement.Show();
	}
	// Update is called once per frame
	void Update () {
		if(time < Time.timeSinceLevelLoad && oneTime){
			AdsManager.ShowAdmobInterstitial();
			AdsManager.ShowBanner();
			oneTime = false;
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape only flips the flag. In the dialog, No sets the menu back and Yes quits the
			// application.
			mainMenu = !mainMenu;
		}
	}
	
	void OnGUI () {
		if(mainMenu){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Background);
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height*0.08f,Screen.width*0.25f,Screen.width*0.25f),title);
			
			// Button widths follow the screen width, and each height is 0.324 of its width. With a
			// width of 1000, play is 300x97.2 at x 350, and its bottom edge sits 202.8 pixels
			// above the bottom of the screen.
			if(GUI.Button(new Rect(Screen.width*0.35f,Screen.height - Screen.width*0.3f,Screen.width*0.3f,Screen.width*0.3f*0.324f),string.Empty,playBtn))
			{
				AdsManager.HideBanner();
				Application.LoadLevel(1);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.05f,Screen.height - Screen.width*0.25f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,shareBtn))
			{
				SocialNetworks.ShareURL("Zombie Dance Party","https://play.google.com/store/apps/details?id=com.game.zombie.dance.party");
			}
			if(GUI.Button(new Rect(Screen.width*0.75f,Screen.height - Screen.width*0.25f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,moreBtn))
			{
				Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789");
			}
		}
		else{
			GUI.DrawTexture(new Rect(Screen.width*0.1f, (Screen.height-Screen.width*0.8f*0.433f)/2, Screen.width*0.8f, Screen.width*0.8f*0.433f), quitDaig);
			
			if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.5f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,yes))
			{
				Application.Quit();
			}
			
			if(GUI.Button(new Rect(Screen.width*0.6f,Screen.height*0.5f,Screen.width*0.2f,Screen.width*0.2f*0.324f),string.Empty,no))
			{
				mainMenu = true;
			}
		}
	}
}
