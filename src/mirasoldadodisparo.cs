/*
 * While the player is inside and the shoot joystick is held, eases Snake toward this object's
 * rotation. This does not apply with weapon 3 or in zoom view.
 */
using UnityEngine;

public class mirasoldadodisparo : MonoBehaviour {
	public Joystick ShootJoystick;
	public float smooth = 10;
	public GameObject Snake;
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player" && ShootJoystick.IsFingerDown()== true && menu.arma != 3 && ZoomCamera.primera == false)
		{
			Snake.transform.rotation = Quaternion.Slerp(Snake.transform.rotation, transform.rotation, Time.deltaTime * smooth);
		}
	}
	
}
