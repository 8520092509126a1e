/*
 * Tank version of the enemy shooting cycle, gated by its own disparoact flag instead of a shared
 * one, and it also waits for the player's stop flag to be clear. After tiempodisparo it fires the
 * bullet, halts the seguir movement for 0.5 s while playing "shoot", then waits tiempodisparo
 * again before clearing disparoact. With tiempodisparo 1 that gives one shot every 2.5 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Disparotanke : MonoBehaviour
{
	public Rigidbody projectile;
public int speed = 20;
public GameObject enemy;
public GameObject enemypadre;
public GameObject enemyhijo;
public bool disparoact = false;
public AudioClip disparosound;
public float tiempodisparo = 1;

public void OnTriggerStay(Collider other) {
  if (other.tag == "Player" && contadorvidas.toques>0 && Alarma.halarma==true && CameraRelativeControl.stop==false && disparoact==false) {
  disparoact=true;
   StartCoroutine(disparo());
   }
}

public IEnumerator disparo() {
// Each way out of this coroutine clears disparoact, so an open codec or a busy player only delays
// the next try.
if(!CODEC.codecbutton && disparoact==true){
yield return new WaitForSeconds(tiempodisparo);
if(CameraRelativeControl.stop==false && CameraRelativeControl.pegando==false){
Rigidbody clone;
        clone = (Rigidbody)Instantiate(projectile, enemy.transform.position, enemy.transform.rotation);
        AudioSource.PlayClipAtPoint(disparosound, transform.position);
        clone.velocity = enemy.transform.TransformDirection(Vector3.forward * speed);
seguir Enemyscript = enemypadre.GetComponent<seguir>();
Enemyscript.stop = true;
enemyhijo.animation.Play("shoot",PlayMode.StopAll);
yield return new WaitForSeconds(0.5f);
Enemyscript.stop = false;
yield return new WaitForSeconds(tiempodisparo);
disparoact=false;
     	}
     	else disparoact=false;
}
else disparoact=false;
}
}
