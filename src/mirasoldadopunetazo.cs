/*
 * While the player is inside and the punch joystick is held, snaps Snake to this object's
 * rotation.
 */
using UnityEngine;


public class mirasoldadopunetazo : MonoBehaviour {
	public Joystick PunchJoystick;
	public GameObject Snake;
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player" && PunchJoystick.IsFingerDown()== true)
		{
			Snake.transform.rotation = transform.rotation;
		}
	}
}
