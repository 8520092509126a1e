/*
 * Player contact raises the saved LastLevel to leveln if it is lower, then loads that scene
 * asynchronously and logs once loading finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class entrascensor : MonoBehaviour {
	public int leveln = 4;

	
	IEnumerator OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			if(PlayerPrefs.GetInt("LastLevel") < leveln) PlayerPrefs.SetInt("LastLevel", leveln);
			AsyncOperation async = Application.LoadLevelAsync(leveln);
			yield return async;
			Debug.Log("Loading complete");
		}
        
    }
}
