/*
 * Execution trigger: when the player enters, it stops control, clears the alarm, wall and zoom
 * flags, and turns the enemy toward the target. It then enables the sound object and, after two
 * seconds, replaces the scene with the game-over object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fusilamientoscript : MonoBehaviour {
	public Transform enemy;
	public Transform target;
	public GameObject escenario;
	public GameObject gameover;
	public GameObject sonido;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	IEnumerator OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			CameraRelativeControl.stop = true;
			Alarma.halarma = false;
			CameraRelativeControl.pared = false;
			ZoomCamera.primera = false;
			// Using the enemy's own y keeps LookAt from tilting it up or down.
			enemy.LookAt(new Vector3(target.position.x,enemy.position.y, target.position.z));
			sonido.SetActiveRecursively(true);
			yield return new WaitForSeconds(2);
			escenario.SetActiveRecursively(false);
			gameover.SetActiveRecursively(true);
		}
        
    }
}
