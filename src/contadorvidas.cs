/*
 * Keeps player health in the static toques, set to 20 on Awake. While toques is zero or below,
 * each frame resets the weapon, zoom, control and alarm flags and hides the CODEC object. The
 * muriendo guard lets the death coroutine start only once; it plays the death animation, waits
 * five seconds, then swaps the scene object for the game-over object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class contadorvidas : MonoBehaviour {
	public static  int toques;
	public GameObject escenario;
	public GameObject gameover;
	public GameObject CODEC;
	public GameObject Snake;
	private bool muriendo;
	// Use this for initialization
	void Awake () {
		toques = 20;
	}
	
	// Update is called once per frame
	void Update () {
		if(toques <= 0)
		{
			menu.arma = 1;
			ZoomCamera.primera = false;
			CameraRelativeControl.stop = true;
			Alarma.halarma = false;
			CODEC.SetActiveRecursively(false);
			if(!muriendo)
			{
				muriendo = true;
				StartCoroutine(Muerte());
			}
		}
	}
	IEnumerator Muerte(){
		CameraRelativeControl.stop = true;
		Alarma.halarma = false;
		CameraRelativeControl.pared = false;
		ZoomCamera.primera = false;
		Snake.animation.Play("muerte",PlayMode.StopAll);
		yield return new WaitForSeconds (5);
		escenario.SetActiveRecursively(false);
		gameover.SetActiveRecursively(true);
	}
}
