/*
 * Deactivates any object tagged "Pickup" that enters this object's trigger collider.
 */
using UnityEngine;

public class RemovePickups : MonoBehaviour {

	void OnTriggerEnter(Collider col) {
	
		if(col.gameObject.tag == "Pickup")
		{
			col.gameObject.SetActive(false);
		}
	}
}
