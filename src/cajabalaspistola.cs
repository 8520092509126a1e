/*
 * Ammo box that is shown, and accepts touches, only while menu.balaspistola is zero or below. A
 * player touching it adds 15 pistol rounds, plays the pickup sound and hides it again.
 */
using UnityEngine;

public class cajabalaspistola : MonoBehaviour {
	public AudioClip sound;
	public GameObject cajaobj;
	
	// Update is called once per frame
	void Update () {
		if(menu.balaspistola <= 0 )
		{
			cajaobj.SetActiveRecursively(true);
			collider.enabled = true;
		}
		else
		{
			cajaobj.SetActiveRecursively(false);
			collider.enabled = false;
		}
		
	}
	
	
	void OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			menu.balaspistola+= 15;
			AudioSource.PlayClipAtPoint(sound, transform.position);
			cajaobj.SetActiveRecursively(false);
			collider.enabled = false;
		}
        
    }
}
