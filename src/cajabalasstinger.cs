/*
 * Pickup that adds 30 rounds to menu.balasstinger on player contact, plays a sound and destroys
 * itself.
 */
using UnityEngine;

public class cajabalasstinger : MonoBehaviour {
	public AudioClip sound;

	
	
	void OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			menu.balasstinger+= 30;
			AudioSource.PlayClipAtPoint(sound, transform.position);
			Destroy(this.gameObject);
		}
        
    }
}
