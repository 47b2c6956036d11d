using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The banner is requested once when this object starts, independent of the debug buttons
		// below.
		AdsManager.ShowBanner ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		// Three fixed 100-pixel buttons stacked 120 pixels apart, each firing one ad network's
		// interstitial.
		if(GUI.Button(new Rect(0,0,100f,100f),"Admob Interstial")){
			AdsManager.ShowAdmobInterstitial();
		}
		if(GUI.Button(new Rect(0,120f,100f,100f),"leadbolt")){
			AdsManager.ShowLeadboltInterstial();
		}
		if(GUI.Button(new Rect(0,240f,100f,100f),"hyzape")){
			AdsManager.ShowHeyzapInterstitial();
		
		}
	}
}
