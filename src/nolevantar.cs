using UnityEngine;

public class nolevantar : MonoBehaviour {
    public static  bool  agachadodentro;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter (Collider other) {
	if(other.tag == "Player" && CameraRelativeControl.agachado == true)
	{
		agachadodentro = true;
	}
}	
	void OnTriggerExit (Collider other) {
	if(other.tag == "Player")
	{
		agachadodentro = false;
	}
}
}
