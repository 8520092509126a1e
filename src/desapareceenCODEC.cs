using UnityEngine;

public class desapareceenCODEC : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var pause = true;
	if(CODEC.codecbutton == pause)
	{
		renderer.enabled = false;
	}
	else if(! CameraRelativeControl.inmune)
	{
		renderer.enabled = true;
	}
}
}
