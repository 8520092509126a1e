/*
 * Pickup that adds one survival kit to menu.ration on player contact, plays a sound and destroys
 * itself.
 */
using UnityEngine;

public class cajabalasrations : MonoBehaviour {
	public AudioClip sound;
	
	
	void OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			menu.ration++;
			AudioSource.PlayClipAtPoint(sound, transform.position);
			Destroy(this.gameObject);
		}
        
    }
}
