/*
 * Drives one zombie. It walks to the "fristPoint" object, then toward the player, and ends the
 * game by setting gameState to "over" and stopping time once within 5 units. Other scripts control
 * its reactions by writing hitRaycast codes 1 to 4, which Update turns into animator states,
 * timers and the shootEnable and partnerFire flags. While either flag is set, the zombie backs
 * away and loses one health point per second. The health bar texture follows zombieHealth, and at
 * zero the zombie plays a death animation, is untagged and is destroyed.
 */
using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour {

	public int zombieHealth = 100;
	Animator anim;
	private GameObject player;
	private Transform firstPoint;
	public bool moveToPlayer;
	public bool shootEnable;
	private float time;
	public bool partnerFire;
	private static bool demoBool;
	private bool single;
	private bool oneTime;
	private bool fire;
	public int hitRaycast;
	private float healthTime;
	private bool checkSingle;
	private GameObject healthBar;
	private GameObject audioObject;
	private bool soundBool;
	public bool death;

	// Use this for initialization
	void Start () {
		// demoBool is static, so all zombies share it. Any zombie that starts in the first two
		// seconds of a level arms it, and the first zombie to come within 13 units of the player
		// clears it after raising demoStart.
		if(Time.timeSinceLevelLoad < 2){
			demoBool = true;
		}
		death = false;
		partnerFire = false;
		zombieHealth = 100;
		firstPoint = GameObject.Find("fristPoint").transform;
		player = GameObject.FindGameObjectWithTag("Player");
		fire = false;
		hitRaycast = 0;
		time = 0;
		anim = GetComponent<Animator>();
		shootEnable = false;
		checkSingle = false;
		healthTime = 0;
		healthBar = transform.FindChild("healthBar").gameObject;
		audioObject = GameObject.Find("Audiosource");
	}
	
	// Update is called once per frame
	void Update () {
		if(zombieHealth > 0){
			if(GamePlayScript.gameState.Equals("play")){
				if(moveToPlayer){
					transform.position = new Vector3(transform.position.x,0.2f,transform.position.z);
					transform.LookAt(player.transform.position);
				}
				else
				{
					transform.position = new Vector3(transform.position.x,0.2f,transform.position.z);
					transform.LookAt(firstPoint.position);
					// Steps 0.02 units per frame, not scaled by time, until within 5 units. From
					// then on moveToPlayer stays true.
					if(Vector3.Distance(transform.position,firstPoint.position) > 5){
						transform.position = Vector3.MoveTowards (transform.position, firstPoint.position, 0.02f);
					}
					else
					{
						moveToPlayer = true;
					}
					
				}
				
				// Only 100, the multiples of ten down to 10, and 5 change the texture; other
				// values keep the last one set. Health drains one point at a time, so from 99 to
				// 91 the bar still shows "10", and from 9 to 6 it shows "1".
				switch(zombieHealth){
				case 100:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("10");
					break;
				}
				case 90:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("9");
					break;
				}
				case 80:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("8");
					break;
				}
				case 70:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("7");
					break;
				}
				case 60:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("6");
					break;
				}
				case 50:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("5");
					break;
				}					
				case 40:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("4");
					break;
				}
				case 30:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("3");
					break;
				}
				case 20:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("2");
					break;
				}
				case 10:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("1");
					break;
				}
				case 5:{
					healthBar.renderer.material.mainTexture = Resources.Load<Texture>("0");
					break;
				}
				}
				
				// When the shared audio source is idle, a random clip from "sound1" to "sound4" is
				// played. The upper bound of Random.Range is exclusive.
				if(!audioObject.audio.isPlaying){
					audioObject.audio.volume = 1;
					int i = Random.Range(1,5);
					audioObject.audio.clip = Resources.Load<AudioClip>("sound" + i);
					audioObject.audio.Play();
				}
				if(shootEnable || partnerFire){

					// A negative maximum distance makes MoveTowards step away from the player,
					// here 0.0025 units per frame.
					transform.position = Vector3.MoveTowards (transform.position, player.transform.position, -0.0025f);
					// One health point per second of game time, not per frame.
					if(healthTime < Time.time)
					{
						healthTime = Time.time + 1;
						zombieHealth -= 1;
					}
				}
				else{
					if(moveToPlayer){
						if(demoBool){
							if( Vector3.Distance(transform.position,player.transform.position) <= 13)
							{
								GamePlayScript.demoStart = true;
								demoBool = false;
							}
						}
						// The zombie approaches at 0.01 units per frame. Reaching 5 units ends the
						// game for every script that reads gameState.
						if(Vector3.Distance(transform.position,player.transform.position) > 5){
							transform.position = Vector3.MoveTowards (transform.position, player.transform.position, 0.01f);
						}
						else
						{
							GamePlayScript.gameState = "over";
							Time.timeScale = 0;
						}
					}
							
				}
			
				// Code 1 starts a hit. It plays a random animation from 1 to 21, sets shootEnable,
				// cancels any partner-fire cycle, marks checkSingle, and sets a deadline one
				// second ahead for the follow-up animation below.
				if(hitRaycast == 1){
					single = true;
					oneTime = true;
					time = Time.time + 1;
					int i = Random.Range(1,22);
					anim.SetInteger("animationNo",i);
					shootEnable = true;
					partnerFire = false;
					CancelInvoke("activateFire");
					checkSingle = true;
					hitRaycast = 0;

				}
				// Code 2 clears single. Because checkSingle is still set from code 1, the block
				// further down then schedules wait to end the hit.
				if(hitRaycast == 2){
					single = false;
					hitRaycast = 0;
				}
				// Code 3 marks this zombie as the partner's target. It plays a random animation
				// from 22 to 28 and schedules activateFire after that animation's hold time (for
				// example, 26 waits 4.8 s). activateFire sets code 3 again, so the cycle repeats.
				if(hitRaycast == 3){
					hitRaycast = 0;
					anim.SetInteger("animationNo",0);
					partnerFire = true;
					int i = Random.Range(22,29);
					anim.SetInteger("animationNo",i);
					switch(i)
					{
					case 22:{
						CancelInvoke("activateFire");
						Invoke("activateFire",14f);
						break;
					}
					case 23:{
						CancelInvoke("activateFire");
						Invoke("activateFire",10f);
						break;
					}
					case 24:{
						CancelInvoke("activateFire");
						Invoke("activateFire",11.5f);
						break;
					}
					case 25:{
						CancelInvoke("activateFire");
						Invoke("activateFire",11.9f);
						break;
					}
					case 26:{
						CancelInvoke("activateFire");
						Invoke("activateFire",4.8f);
						break;
					}
					case 27:{
						CancelInvoke("activateFire");
						Invoke("activateFire",11.5f);
						break;
					}
					case 28:{
						CancelInvoke("activateFire");
						Invoke("activateFire",10f);
						break;
					}
					}
				}
				// Code 4 ends the partner-fire cycle. It cancels the pending activateFire, resets
				// the animation and clears partnerFire.
				if(hitRaycast == 4){
					CancelInvoke("activateFire");
					anim.SetInteger("animationNo", 0);
					hitRaycast = 0;
					partnerFire = false;
				}
				// One second after code 1, while single still holds, an animation from 22 to 28
				// plays once. renewFire sets oneTime again after that animation's hold time (for
				// example, 19 s for 22) so another can play.
				if(time < Time.time && single && oneTime){
					shootEnable = true;
					int i = Random.Range(22,29);
					oneTime = false;
					anim.SetInteger("animationNo",i);
					switch(i)
					{
					case 22:{
						StopCoroutine("renewFire");
						StartCoroutine("renewFire", 19f);
						break;
					}
					case 23:{
						StopCoroutine("renewFire");
						StartCoroutine("renewFire", 13f);
						break;
					}
					case 24:{
						StopCoroutine("renewFire");
						StartCoroutine("renewFire", 14.5f);
						break;
					}
					case 25:{
						StopCoroutine("renewFire");
						StartCoroutine("renewFire", 14.9f);
						break;
					}
					case 26:{
						StopCoroutine("renewFire");
						StartCoroutine("renewFire", 6.8f);
						break;
					}
					case 27:{
						StopCoroutine("renewFire");
						StartCoroutine("renewFire", 11.5f);
						break;
					}
					case 28:{
						StopCoroutine("renewFire");
						StartCoroutine("renewFire", 10f);
						break;
					}
					}
				}
				// If a follow-up animation is running (oneTime is false), wait ends the hit after
				// 0.1 s; otherwise it ends it after 1 s.
				if((single == false) && (checkSingle == true)){
					checkSingle = false;
					if(oneTime == false){
						StartCoroutine(wait(0.1f));
					}
					else{
						StartCoroutine(wait(1));
					}
				}
			}
			
		}
		// The death animation is chosen from 29 to 31. Removing the tag takes the zombie out of
		// partnerScript's "Zombie" search, and the death flag stops this block from running again
		// during the 10 s before destruction.
		if(zombieHealth == 0 && death == false){
			anim.SetInteger("animationNo",0);
			int i = Random.Range(29,32);
			anim.SetInteger("animationNo",i);
			gameObject.tag = "Untagged";
			death = true;
			Destroy(gameObject,10);
		}
	}
	
	IEnumerator renewFire(float t){
		yield return new WaitForSeconds(t);
		anim.SetInteger("animationNo",0);
		oneTime = true;
		
	}
	
	/// <summary>
	/// Called through Invoke by the code-3 branch. Setting code 3 again makes the next Update
	/// choose a new partner-fire animation and delay.
	/// </summary>
	void activateFire(){
		anim.SetInteger("animationNo", 0);
		hitRaycast = 3;
		partnerFire = false;
	}
	
	/// <summary>
	/// Ends a hit: it resets the animation, clears shootEnable and stops a pending renewFire, so no
	/// later reset of oneTime follows.
	/// </summary>
	IEnumerator wait(float t){
		yield return new WaitForSeconds(t);
		
		anim.SetInteger("animationNo",0);
		oneTime = true;
		shootEnable = false;
		StopCoroutine("renewFire");
		StopCoroutine("wait");
	}
}
