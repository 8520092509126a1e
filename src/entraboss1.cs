/*
 * Player contact raises the saved LastLevel to 6 if it is lower, then loads scene 6.
 */
using UnityEngine;

public class entraboss1 : MonoBehaviour {
	void OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			if(PlayerPrefs.GetInt("LastLevel") < 6) PlayerPrefs.SetInt("LastLevel", 6);
			Application.LoadLevel(6);
		}
        
    }
}
