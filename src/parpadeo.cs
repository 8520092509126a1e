using UnityEngine;
using System.Collections;

public class parpadeo : MonoBehaviour {
	public bool ej;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var D = true;
		if(CameraRelativeControl.inmune  == D)
		{
		StartCoroutine(parpadeofunction());
		}
	if(CameraRelativeControl.inmune == false  && CODEC.codecbutton == false )
		{
			renderer.enabled = true;
		}
}
	
	
	IEnumerator parpadeofunction()
	{
		var D = true;
		if(ej == D)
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
