/*
 * Game-over screen. Start clears the alarm and CODEC flags, and two buttons either reload the
 * current scene or return to scene 0, enabling guiTexture first.
 */
using UnityEngine;

public class gameover : MonoBehaviour {
	public GUIStyle cartel;
	
	// Use this for initialization
	void Start () {
		Alarma.halarma = false;
		CODEC.codecbutton = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		
		if(GUI.Button(new Rect(5,20,140,80),"continue", cartel)){
			guiTexture.enabled = true;
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect(5,120,140,80),"exit", cartel)){
			print("Restart");
			guiTexture.enabled = true;
			Application.LoadLevel(0);
		}
		
	}
}
