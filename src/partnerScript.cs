/*
 * Makes the partner shoot at zombies. Each frame it takes the first object tagged "Zombie" whose
 * shootEnable is false, turns toward it and fires through BulletFire. It tells zombies about
 * targeting by writing hitRaycast codes into their PlayerScript: 3 when a zombie becomes the
 * target and 4 when it stops being one. lastZombie must hold a PlayerScript whenever the target
 * changes.
 */
using UnityEngine;

public class partnerScript : MonoBehaviour {

	public GameObject lastZombie;
	public Transform bullets;
	private float fireRate = 0.2f;
	private float nextFire;
	private float bulletSpeed = 5f;
	private float stopFiringUntil;
	private int countBullets;
	private bool isMachineFire;
	private bool ismoving = true;
	public GameObject gun;
	bool targeting;
	
	// Use this for initialization
	void Start () {
		targeting = false;
	}
	
	// Update is called once per frame
	void Update () {
		GameObject currentGO = null;
		GameObject[] go  = GameObject.FindGameObjectsWithTag("Zombie");
		for(int i=0; i < go.Length ; i++)
		{print(go[i].name);
			if(go[i].GetComponent<PlayerScript>().shootEnable == false)
			{
				currentGO = go[i];
				break;
				
			}
			
		}
		RaycastHit hit;
		if(currentGO != null){
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(currentGO.transform.position - transform.position), 1);
			// Keeps only the yaw and adds 20 degrees to it, which also turns the bullets'
			// direction in BulletFire.
			transform.eulerAngles = new Vector3(0,transform.eulerAngles.y + 20f,0);
			Vector3 directtarget = currentGO.transform.position - transform.position; // A vector pointing to where the target is.

			Physics.Raycast(transform.position + new Vector3(0,1.2f,0), directtarget, out hit);
			Debug.DrawRay(transform.position + new Vector3(0,1.2f,0), directtarget, Color.red);
			
			// stopFiringUntil holds back fire for a second after each burst of 15 bullets.
			if(Time.time > stopFiringUntil)
			{
				Invoke("BulletFire",0);
			}

		}
		if(currentGO != null){
			// targeting records that a zombie is flagged, so it can be told to stop when
			// none remain.
			if(targeting == false)
			{
				targeting = true;
				currentGO.GetComponent<PlayerScript>().hitRaycast = 3;
			}
			// On a change of target, the old zombie gets code 4 and the new one code 3, so only
			// the latest target runs partner-fire animations.
			if(currentGO != lastZombie)
			{
				lastZombie.GetComponent<PlayerScript>().hitRaycast = 4;
				currentGO.GetComponent<PlayerScript>().hitRaycast = 3;
				lastZombie = currentGO;
			}
		}
		else
		{
			
			if(targeting == true){
				targeting = false;
				lastZombie.GetComponent<PlayerScript>().hitRaycast = 4;
			}
		}
	}

	/// <summary>
	/// Fires at most one bullet every 0.2 s, spawned at the gun and rotated toward lastZombie, and
	/// each bullet is destroyed after 2.5 s. The 15th bullet resets the count and starts a
	/// one-second pause.
	/// </summary>
	void BulletFire()
	{
		if (ismoving == true)
		{
			if (Time.time > nextFire)
			{
				isMachineFire = true;
				Quaternion p = Quaternion.LookRotation(lastZombie.transform.position- transform.position);
				Transform bullet = Instantiate(bullets,gun.transform.position, p) as Transform;
				// The local velocity (-7, 0, 155) is turned into world space by this transform's
				// rotation.
				bullet.rigidbody.velocity = transform.TransformDirection(new Vector3(-7.0f, 0,bulletSpeed+150));
				Destroy(bullet.gameObject, 2.5f);
				nextFire = Time.time + fireRate;
				
				countBullets++;
				if (countBullets > 14)
				{
					countBullets = 0;
					stopFiringUntil = 1 + Time.time;
					isMachineFire = false;
				}
			}
		}
	}
}
