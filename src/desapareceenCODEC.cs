using UnityEngine;

public class desapareceenCODEC : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(CODEC.codecbutton == true)
	{
		renderer.enabled = false;
	}
	else if(! CameraRelativeControl.inmune)
	{
		renderer.enabled = true;
	}
}
}
