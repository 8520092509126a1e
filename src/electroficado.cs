/*
 * Electrified zone that sets CameraRelativeControl.elec while the player is inside and removes one
 * point of contadorvidas.toques for each second spent there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class electroficado : MonoBehaviour {
	public GameObject snake;
	public bool electro;

	
	
	void OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			CameraRelativeControl.elec = true;
		}
	}
	void OnTriggerExit (Collider other) {
        if(other.tag =="Player")
		{
			CameraRelativeControl.elec = false;
			electro = false;
			// Leaving cancels the pending timer, so less than a second inside costs no health.
			StopAllCoroutines();
		}
		
	}
	void OnTriggerStay (Collider other) {
        // electro blocks new timers while one is pending; elecfunction clears it after the hit, so
        // the next stay step starts another.
        if(other.tag == "Player" && electro == false)
		{
			StartCoroutine(elecfunction());
			electro = true;
		}
        
    }
	IEnumerator elecfunction () {
	yield return new WaitForSeconds (1);
	contadorvidas.toques --;
	electro = false;
	}
}
