/*
 * Keeps the partner idle until the static enable flag is set when the demo starts, then walks it
 * toward position at 0.17 units per frame. Within 3 units it plays animation 1 and enables
 * partnerScript. Two seconds later, waitMethod restores the gameplay camera, sets gameState to
 * "play" and disables this component.
 */
using UnityEngine;

public class partnerMotion : MonoBehaviour {

	private Animator anim;
	private partnerScript script;
	public Transform position;
	public Camera gameplay;
	public Camera demo;
	public static bool enable;
	// Use this for initialization
	void Start () {
		enable = false;
		script = GetComponent<partnerScript>();
		// The shooting script stays off until the partner reaches its spot.
		script.enabled = false;
		anim = GetComponent<Animator>();
		anim.SetInteger("animationNo",0);
	}
	
	// Update is called once per frame
	void Update () {
		if(enable){
			if(Vector3.Distance(transform.position,position.position) > 3)
			{
				transform.LookAt(position);
				transform.position = Vector3.MoveTowards(transform.position,position.position,0.17f);
			}
			else{
				anim.SetInteger("animationNo",1);
				script.enabled = true;
				Invoke("waitMethod",2f);
			}
		}
	}
	void waitMethod(){
		demo.rect = new Rect(0,0,0,0);
		gameplay.rect = new Rect(0,0,Screen.width,Screen.height);
		GamePlayScript.gameState = "play";
		GetComponent<partnerMotion>().enabled = false;
	}
}
