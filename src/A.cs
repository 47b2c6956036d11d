/*
 * Toggles game sound from an on-screen button. The first press mutes the global audio listener,
 * stops the music and stores 1 under "SoundOFF". The next press restores the volume and music and
 * stores 0.
 */
using UnityEngine;

public class A : MonoBehaviour {

	private bool onOff = true;
	public AudioSource music;
	public Texture sound;
	public Texture TextureButton;
	public Texture debutton;
	// Use this for initialization
	void Awake () {
		// The button starts on the sound-on texture to match onOff starting true.
		TextureButton = sound;
	}
	
	void OnGUI () {
		if(GUI.Button(new Rect(Screen.width/1.2f, Screen.height/2.5f , Screen.width/5.5f, Screen.height/5.5f), TextureButton)){
			if(onOff){
				AudioListener.volume = 0;
				music.Stop();
				onOff = false;
				PlayerPrefs.SetInt("SoundOFF", 1);
				Debug.Log ("sound off");
				TextureButton = debutton;
			}
			else if(!onOff){
				AudioListener.volume = 1;
				music.Play();
				onOff = true;
				PlayerPrefs.SetInt("SoundOFF", 0);
				Debug.Log("sound on");
				TextureButton = sound;
			}
		}

	}
}
