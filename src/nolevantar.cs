using UnityEngine;

public class nolevantar : MonoBehaviour {
    public static  bool  ei;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter (Collider other) {
	if(other.tag == "Player" && CameraRelativeControl.agachado == true)
	{
		ei = true;
	}
}	
	void OnTriggerExit (Collider other) {
	if(other.tag == "Player")
	{
		ei = false;
	}
}
}
