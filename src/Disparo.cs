/*
 * Makes an enemy shoot at the player while the player stays inside its trigger during an alarm.
 * puededisparar gates the cycle: wait tiempodisparo, halt the enemy's seguir movement, fire a
 * bullet and play "shoot", wait 0.5 s, resume, then wait tiempodisparo again before firing is
 * allowed again. With tiempodisparo 1 that is one shot every 2.5 s. The static disparoact is
 * shared by every instance.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Disparo : MonoBehaviour
{
	public Rigidbody projectile;
public int speed = 20;
public GameObject enemy;
public GameObject enemypadre;
public GameObject enemyhijo;
public static bool disparoact = false;
public AudioClip disparosound;
public float tiempodisparo = 1;
 public bool puededisparar = true;

public void OnTriggerStay(Collider other) {
  if (other.tag == "Player" && contadorvidas.toques>0 && Alarma.halarma==true && puededisparar==true) {
  disparoact=true;
   StartCoroutine(disparo());
   }
}

public IEnumerator disparo() {
// With the codec open nothing happens and puededisparar stays true, so the trigger retries each
// physics step.
if(!CODEC.codecbutton){
puededisparar=false;
yield return new WaitForSeconds(tiempodisparo);
// A player in the die2 animation or punching is spared this shot and the cycle is re-armed at
// once.
if(CameraRelativeControl.die2isplaying==false && CameraRelativeControl.pegando==false){
seguir Enemyscript = enemypadre.GetComponent<seguir>();
Enemyscript.stop = true;
Rigidbody clone;
        clone = (Rigidbody)Instantiate(projectile, enemy.transform.position, enemy.transform.rotation);
        AudioSource.PlayClipAtPoint(disparosound, transform.position);
        clone.velocity = enemy.transform.TransformDirection(Vector3.forward * speed);
        enemyhijo.animation.Play("shoot",PlayMode.StopAll);
        yield return new WaitForSeconds(0.5f);
        Enemyscript.stop = false;
		disparoact=false;
		yield return new WaitForSeconds(tiempodisparo);
		puededisparar = true;
     	}
     	else{
     	disparoact=false;
     	puededisparar = true;
     	}
}
}
}
