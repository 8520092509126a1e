/*
 * Drives an enemy that walks, runs or backs off by animation, loses health when hit, and dies.
 * Update picks the looping animation from flags: muriendo, stop and atras block it in turn, and
 * the global Alarma.halarma chooses run over walk. None of this happens while CODEC.codecbutton is
 * set. OnCollisionEnter and the coroutines set these flags for timed spans. muriendofunction ends
 * by spawning a reinforcement or a pickup and destroying the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class seguir : MonoBehaviour
{
	/// <summary>
	/// Health as a float. Each player bullet takes one point, and vidaspantallaEnemy reads it to
	/// draw the bar.
	/// </summary>
	public float vida;
	public bool muriendo;
	public bool stop;
	public float way;
	public bool atras;
	public GameObject enemy;
	public Transform targetplayer;
	public Rigidbody projectile;
	public int speed;
	public GameObject vision;
	public bool ahorcado;
	public GameObject snake;
	public int moveSpeed;
	public int rotationSpeed;
	public Transform myTransform;
	public AudioClip punetazosound;
	public AudioClip diesound;
	public GameObject soldadorefuerzo;
	public GameObject aparicion;
	public GameObject regalo;
	
	public seguir()
	{
		vida = 3;
		way = 1;
		speed = 20;
		moveSpeed = 3;
		rotationSpeed = 3;
	}
	
	/// <summary>
	/// way is set to 1 again here, so a serialized value for it is replaced when the object wakes.
	/// </summary>
	public virtual void Awake()
	{
		way = 1;
		myTransform = transform;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if ( !CODEC.codecbutton )
		{
			// muriendo is set right after the coroutine starts, so the death sequence starts once
			// even though vida stays at or below zero on later frames.
			if ( vida <= 0 && !muriendo )
			{
				StartCoroutine( muriendofunction() );
				muriendo = true;
			}
			if ( atras == true && !stop && !muriendo )
			{
				enemy.animation.Play( "atras", PlayMode.StopAll );
			}
			// Both branches need !atras, so while backing off only the atras animation is played.
			if ( Alarma.halarma == true && !atras && !stop && !muriendo )
			{
				enemy.animation.Play( "run", PlayMode.StopAll );
			}
			else if ( !Alarma.halarma && !atras && !stop && !muriendo )
			{
				enemy.animation.Play( "walk", PlayMode.StopAll );
			}
		}
	}
	
	public virtual IEnumerator OnCollisionEnter( Collision collision )
	{
		// vida >= 1 stops hits once health is gone. With the default 3, three bullets bring vida
		// to 0 and Update starts the death.
		if ( collision.transform.tag == "balaPlayer" && vida >= 1 )
		{
			AudioSource.PlayClipAtPoint( punetazosound, transform.position );
			enemy.animation.Play( "die1", PlayMode.StopAll );
			// stop keeps Update from replacing die1 for the two-second wait.
			stop = true;
			vida--;
			yield return new WaitForSeconds( 2 );
			stop = false;
		}
		// A contadorvidas.toques of 0 turns off every reaction to touching the player.
		if ( collision.transform.tag == "Player" && !muriendo && contadorvidas.toques != 0 )
		{
			if ( !CameraRelativeControl.stop )
			{
				// If the player's snake object is mid-jump, the enemy is knocked down instead of
				// punching.
				if ( snake.animation.IsPlaying( "jump" ) )
				{
					enemy.animation.Play( "die2", PlayMode.StopAll );
					stop = true;
					yield return new WaitForSeconds( 2 );
					stop = false;
				}
				else
				{
					enemy.animation.Play( "punch", PlayMode.StopAll );
					stop = true;
					// The clone moves along the enemy's forward direction at speed, 20 units per
					// second by default.
					Rigidbody clone = ( Rigidbody )UnityEngine.Object.Instantiate( projectile, enemy.transform.position, transform.rotation );
					clone.velocity = enemy.transform.TransformDirection( Vector3.forward * speed );
					yield return new WaitForSeconds( 1.5f );
					stop = false;
					// atras starts a back-off. atrasfunction ends it after three seconds, and
					// touching a pared-tagged object ends it sooner.
					atras = true;
					StartCoroutine( atrasfunction() );
				}
			}
			else
			{
				stop = false;
				atras = true;
				StartCoroutine( atrasfunction() );
			}
		}
		if ( collision.transform.tag == "pared" && atras == true )
		{
			atras = false;
		}
	}

	public virtual IEnumerator atrasfunction()
	{
		yield return new WaitForSeconds( 3 );
		atras = false;
	}
	
	public virtual IEnumerator muriendofunction()
	{
		// stop stays true to the end, so Update never overrides the death animation.
		stop = true;
		AudioSource.PlayClipAtPoint( diesound, transform.position );
		UnityEngine.Object.Destroy( rigidbody );
		UnityEngine.Object.Destroy( vision );
		if ( ahorcado == true )
		{
			enemy.animation.Play( "ahorcado", PlayMode.StopAll );
		}
		else
		{
			enemy.animation.Play( "die2", PlayMode.StopAll );
		}
		yield return new WaitForSeconds( 3 );
		// The alarm is read after the wait, not at death. If it is on then, soldadorefuerzo spawns
		// at aparicion; otherwise regalo appears where the enemy stood.
		if ( Alarma.halarma == true )
		{
			UnityEngine.Object.Instantiate( soldadorefuerzo, aparicion.transform.position, soldadorefuerzo.transform.rotation );
		}
		else
		{
			UnityEngine.Object.Instantiate( regalo, transform.position, transform.rotation );
		}
		UnityEngine.Object.Destroy( gameObject );
	}
	
	public virtual void Main()
	{
	}
	
}
