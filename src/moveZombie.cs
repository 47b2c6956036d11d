/*
 * Ten seconds after start, switches the zombie to animation 7, disables its PartyAnimationScript
 * and walks it toward destination at 0.035 units per frame. Within 2 units it loads scene 2. Its
 * height is set to 0.2 on every frame.
 */
using UnityEngine;

public class moveZombie : MonoBehaviour {

	public Transform destination;
	private float time;
	private Animator anim;
	// Use this for initialization
	void Start () {
		time = Time.time + 10;
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(time < Time.time){
			anim.SetInteger("animationNo",7);
			transform.GetComponent<PartyAnimationScript>().enabled = false;
			transform.LookAt(destination.position);
			if(Vector3.Distance(transform.position,destination.position) > 2){
				transform.position = Vector3.MoveTowards(transform.position,destination.position,0.035f);
			}
			else{
				Application.LoadLevel(2);
			}
		}
		transform.position = new Vector3(transform.position.x,0.2f,transform.position.z);
	}
}
