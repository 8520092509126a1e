/*
 * Blinks this renderer while CameraRelativeControl.inmune is true, and shows it again once
 * immunity ends and no CODEC call is open.
 */
using UnityEngine;
using System.Collections;

public class parpadeo : MonoBehaviour {
	public bool ej;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(CameraRelativeControl.inmune  == true)
		{
		// A new coroutine starts every frame. Each one sets the renderer from ej and flips ej 0.03
		// seconds later, so several overlap.
		StartCoroutine(parpadeofunction());
		}
	if(CameraRelativeControl.inmune == false  && CODEC.codecbutton == false )
		{
			renderer.enabled = true;
		}
}
	
	
	IEnumerator parpadeofunction()
	{
		if(ej == true)
			{
					renderer.enabled = false;
					yield return new WaitForSeconds (0.03f);
					ej = false;
			}
			else
			{
					renderer.enabled = true;
					yield return new WaitForSeconds (0.03f);
					ej = true;
			}
		
	}
}
