/*
 * While CameraRelativeControl.pared is true and no alarm is on, eases the player camera toward
 * this object's pose each frame and sets camaractivabol. If the alarm is on, the flag is left as
 * it was.
 */
using UnityEngine;

public class camerapare : MonoBehaviour {
	public GameObject camaraplayer;
	public float smooth = 10;
	public bool camaractivabol;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(CameraRelativeControl.pared == true)
		{
			if(Alarma.halarma == false)
			{
				camaractivabol = true;
				acercamara();
			}
		}
		else
		{
			camaractivabol = false;
		}
	}
	void acercamara()
	{
		camaraplayer.transform.rotation = Quaternion.Slerp(camaraplayer.transform.rotation, transform.rotation, Time.deltaTime * smooth);
		// Position moves at a constant 5 * smooth units per second, so 50 with the default 10,
		// while the rotation above closes a fraction of the gap each frame.
		camaraplayer.transform.position = Vector3.MoveTowards(camaraplayer.transform.position,transform.position, Time.deltaTime * 5 * smooth);
	}
}
