using UnityEngine;
using System.Collections;

public class PartyAnimationScript : MonoBehaviour {

	private bool oneTime;
	private Animator anim;
	public Transform table;
	// Use this for initialization
	void Start () {
		oneTime = true;
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// The character keeps facing the table while animating.
		transform.LookAt(table.position);
		if(oneTime){
			oneTime = false;
			// Random.Range(1,7) gives 1 to 6, each matching a case with its own hold time.
			int randomAnim = Random.Range(1,7);
			anim.SetInteger("animationNo",randomAnim);
			switch(randomAnim){
			case 1:
				StartCoroutine(wait(2.5f));
				break;
			case 2:
				StartCoroutine(wait(2.5f));
				break;
			case 3:
				StartCoroutine(wait(2f));
				break;
			case 4:
				StartCoroutine(wait(3f));
				break;
			case 5:
				StartCoroutine(wait(1.5f));
				break;
			case 6:
				StartCoroutine(wait(1.5f));
				break;
			}
		}
	}
	/// <summary>
	/// After the hold the animator returns to state 0 and oneTime lets Update pick a new dance.
	/// </summary>
	IEnumerator wait(float t){
		yield return new WaitForSeconds(t);
		
		anim.SetInteger("animationNo",0);
		oneTime = true;
		StopCoroutine("renewFire");
		StopCoroutine("wait");
	}
}
